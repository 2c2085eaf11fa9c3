/*
 * Generic event handler delegate that receives a sender and typed DoWorkEventArgs.
 */
namespace BoardSilverlightSharedStructures
{
    public delegate void BoardDoWorkEventHandler<T, K>(object sender, DoWorkEventArgs<T, K> e);
}
