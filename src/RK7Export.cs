/*
 * Exposes the RK7 plugin through the SDK base export class, pairing RK7Descriptor settings with
 * the RK7Interactor that uses them.
 */
using Mi.RK7;
using Mi.RK7.Models.resGetOrderList;
using KKMGMSuite.SDK.Cheque;
using KKMGMSuite.SDK.Mi.Context;
using KKMGMSuite.SDK.Mi.Descriptor;
using KKMGMSuite.SDK.Mi.PluginInterfaces;

namespace Mi.RK7
{
    public class RK7Export : BaseExtensionExportInterfaceImpl<RK7Descriptor, RK7Interactor>
    {
        public RK7Export():base()
        {
                   
        }
    }
}
