// Stand-in for the Google Analytics plug-in: its types are used nowhere, so only the namespace is
// declared, for the scripts' using lines. The game project compiles this file too.
namespace _GoogleAnalytics {
}
