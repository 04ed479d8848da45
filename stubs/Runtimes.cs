// Stand-ins for Unity's Boo and UnityScript runtimes; the scripts use nothing in them.
namespace Boo.Lang { }
namespace UnityScript.Lang { }
