// Stand-in for three libraries that wash_5.cs names and uses nothing from: an empty namespace each.
namespace Irfanni { }
namespace DG.Tweening { }
namespace TouchScript.Gestures { }
