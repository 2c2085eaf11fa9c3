/*
 * Process-wide factory slot: constructing any subclass registers it as Current, the last one built
 * wins, and reading Current before that throws InvalidOperationException. CreateList returns a
 * plain Collection unless overridden.
 */
using System.Collections.ObjectModel;
namespace BoardSilverlightSharedStructures
{
    public abstract class PortabilityFactory
    {
        private static PortabilityFactory _factory;
        public static PortabilityFactory Current
        {
            get
            {
                if (_factory == null)
                    throw new System.InvalidOperationException();
                return _factory;
            }
            set
            {
                _factory = value;
            }
        }
        protected PortabilityFactory()
        {
            Current = this;
        } 
        public virtual Collection<T> CreateList<T>()
        {
            return new Collection<T>();
        }
       
    }
}
