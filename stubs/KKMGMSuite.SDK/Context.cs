// Stand-in for the host suite's SDK: what the host hands to a plug-in's interactor.
using KKMGMSuite.SDK.Cheque;

namespace KKMGMSuite.SDK.Mi.Context
{
    public interface ILogger
    {
        void Info(object sender, string message);
        void Error(object sender, string message);
    }

    public interface IRegister
    {
        /// <returns>false when the host refuses the cheque for now</returns>
        bool Cheque(ChequeModel cheque, bool bool1, int int1);
    }

    public interface IContext
    {
        ILogger Log { get; }
        IRegister Register { get; }
    }
}
