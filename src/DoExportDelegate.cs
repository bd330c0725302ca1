/*
 * Handler signature that receives the sender, the export options and an output path.
 */
namespace GardaTec
{
    public delegate void DoExportDelegate(object sender, ExportOptionsViewModel exportOptions, string outputPath);
}
