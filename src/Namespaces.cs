// Namespaces that files of the project import but that hold nothing they use.
namespace Debugger { }
namespace ETCLoader { }
namespace GameData { }
namespace DataCenter { }
namespace UAct { }
namespace Game.UI { }
namespace Game.Model { }
namespace UnityBase.Log { }
namespace UnityBase.Resource { }
