namespace Zalvevex.Common.GUI
{
    /// <summary>
    /// Marks a view component; callers use the concrete view.
    /// </summary>
    public interface IView
    {
    }
}
