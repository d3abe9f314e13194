/*
 * Gives NHibernate a new ProxyFactory and a new DynProxyTypeValidator on every call, so nothing is
 * cached between requests.
 */
using NHibernate.Bytecode;
using NHibernate.Proxy;

namespace NHibernate.ByteCode.Castle
{
    public class ProxyFactoryFactory : IProxyFactoryFactory
    {
        public IProxyFactory BuildProxyFactory()
        {
            return new ProxyFactory();
        }

        public IProxyValidator ProxyValidator
        {
            get { return new DynProxyTypeValidator(); }
        }
    }
}
