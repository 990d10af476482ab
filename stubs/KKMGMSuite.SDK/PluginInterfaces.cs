// Stand-in for the host suite's SDK: what a plug-in implements and the host calls.
using System;
using KKMGMSuite.SDK.Mi.Context;
using KKMGMSuite.SDK.Mi.Descriptor;

namespace KKMGMSuite.SDK.Mi.PluginInterfaces
{
    public abstract class BaseInteractor
    {
        protected BaseInteractor(IContext ctx, BaseDescriptor descriptor)
        {
            Ctx = ctx;
        }

        public IContext Ctx { get; }

        public abstract bool Init();
        public abstract bool Start();
        public abstract bool Stop();
    }

    public class BaseExtensionExportInterfaceImpl<TDescriptor, TInteractor>
        where TDescriptor : BaseDescriptor, new()
        where TInteractor : BaseInteractor
    {
        public TDescriptor CreateDescriptor()
        {
            return new TDescriptor();
        }

        public TInteractor CreateInteractor(IContext ctx, TDescriptor descriptor)
        {
            return (TInteractor) Activator.CreateInstance(typeof(TInteractor), ctx, descriptor);
        }
    }
}
