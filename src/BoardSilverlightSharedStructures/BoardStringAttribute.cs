/*
 * Attribute that carries one string, set by its constructor and read back through CustomString.
 */
namespace BoardSilverlightSharedStructures
{
    using System;

    public class BoardStringAttribute : Attribute
    {

        public string CustomString { get; private set; }

        public BoardStringAttribute(string customString)
        {
            this.CustomString = customString;
        }
    }
}
