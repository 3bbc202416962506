// Stand-in for the DOTween package: the scripts only import its namespace.
namespace DG.Tweening { }
