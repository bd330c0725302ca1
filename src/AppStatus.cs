/*
 * Names the application states the wizard moves between, from welcome to quitting.
 */
namespace GardaTec
{
    public enum AppStatus {
        WelcomeViewName,
        StoreContentViewName,
        ProgressView,
        ReportViewName,
        FeedbackViewName,
        PromotionViewName,
        Quit
    }
}
