// Stand-in for the TorneTia conversion engine, which is the maker's own and served by no
// registry. It reads no mail format: a store's items are its files, and an export appends each
// item's bytes to a file named <store>.pst, which is not a real PST.
using System;
using System.IO;

namespace TorneTia
{
    /// <summary>
    /// A source opened as a store.
    /// </summary>
    public class MailStore
    {
        /// <summary>
        /// The items are the files under the path in name order, or the path itself when it is a
        /// file (an OLM archive).
        /// </summary>
        public MailStore(StoreType storeType, string path)
        {
            _path = path;

            if (File.Exists(path))
            {
                _items = new string[] { path };
            }
            else
            {
                _items = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
                Array.Sort(_items, StringComparer.Ordinal);
            }
        }

        public string Path { get { return _path; } }

        public string[] Items { get { return _items; } }

        /// <summary>
        /// Appends the item's content to the store's output file in outputPath, whatever the format.
        /// </summary>
        public void ExportItem(string item, StoreType format, string outputPath)
        {
            byte[] content = File.ReadAllBytes(item);

            using (var output = new FileStream(System.IO.Path.Combine(outputPath, System.IO.Path.GetFileName(_path) + ".pst"), FileMode.Append))
            {
                output.Write(content, 0, content.Length);
            }
        }

        private string      _path;
        private string[]    _items;
    }
}
