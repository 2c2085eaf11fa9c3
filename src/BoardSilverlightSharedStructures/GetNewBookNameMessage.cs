/*
 * Immutable message carrying one new name, fixed when the message is constructed.
 */
namespace BoardSilverlightSharedStructures
{
    public class GetNewBookNameMessage
    {
        readonly string mNewName;
        public string NewName { get { return mNewName; } }
        public GetNewBookNameMessage(string pNewName)
        {
            mNewName = pNewName;
        }
    }
}
