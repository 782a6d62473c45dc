// A small working replacement for DOTween: the getter/setter delegates, and the options namespace the game imports.
namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions { }
}
