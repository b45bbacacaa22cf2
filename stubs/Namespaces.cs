// Stand-in: empty namespaces that src/ names in `using` lines (the unused Highlighting System package, Game Center).
namespace HighlightingSystem {}
namespace UnityEngine.SocialPlatforms.GameCenter {}
