using System;
using System.Reflection;
using AppcationExceptions.ConnectionException;

namespace ISevicesLib.Factories
{
    public abstract class AbstractServiceFactory
    {
        private static AbstractServiceFactory serviceFactory = null;
        public static string ServicesAssemblyName = null;
        public static string ServicesFactoryType = null;

        /// <summary>
        /// Tao factory "type" trong assembly "assembly" va mo thu mot ket noi
        /// </summary>
        public static bool InitServices(ConnectInfo connectInfo, string type, string assembly)
        {
            AbstractServiceFactory factory = (AbstractServiceFactory)Activator.CreateInstance(Assembly.Load(assembly).GetType(type, true));
            try
            {
                factory.Connect(connectInfo);
            }
            catch (Exception ex)
            {
                throw new DBConnectionException(ex);
            }
            serviceFactory = factory;
            return true;
        }

        public static AbstractServiceFactory getServiceFactory()
        {
            return serviceFactory;
        }

        /// <summary>
        /// Ghi nho thong tin ket noi, mo thu mot ket noi (loi khi khong ket noi duoc)
        /// </summary>
        protected abstract void Connect(ConnectInfo connectInfo);

        public abstract IBusinessServices CreateBusinessServices();
        public abstract IParamServices CreateParamServices();
        public abstract IModuleComponentServices CreateModuleComponentServices();
    }
}
