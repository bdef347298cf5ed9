// The Vectrosity and HOTween plug-ins: the scripts name their namespaces in using lines only.
namespace Vectrosity { }
namespace Holoville.HOTween { }
