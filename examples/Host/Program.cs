// Does the host suite's part, which can't be had here: loads the plug-in through RK7Export with a
// context that writes the log to the console and prints and accepts every cheque.
using System;
using System.Globalization;
using KKMGMSuite.SDK.Cheque;
using KKMGMSuite.SDK.Mi.Context;
using Mi.RK7;

namespace Host
{
    /// <summary>
    /// Program is its own context: Log and Register both return this instance, so every log line
    /// and cheque from the plug-in reaches the methods below.
    /// </summary>
    public class Program : IContext, ILogger, IRegister
    {
        public ILogger Log => this;
        public IRegister Register => this;

        public void Info(object sender, string message)
        {
            // Each line is prefixed with the runtime type name of the sender, so a null sender
            // throws here.
            Console.WriteLine("INFO  " + sender.GetType().Name + ": " + message);
        }

        public void Error(object sender, string message)
        {
            Console.WriteLine("ERROR " + sender.GetType().Name + ": " + message);
        }

        public bool Cheque(ChequeModel cheque, bool bool1, int int1)
        {
            // Time is in Unix seconds and is printed in the "u" format; for example, 0 prints as
            // 1970-01-01 00:00:00Z.
            Console.WriteLine("CHEQUE " + cheque.OrderName + " sum " + cheque.Sum + " time " +
                              DateTimeOffset.FromUnixTimeSeconds(cheque.Time).ToString("u") + " waiter " + cheque.WaiterName +
                              " attributes [" + string.Join(", ", cheque.Attributes.ConvertAll(a => a.Name + "=" + a.Value)) + "]");
            foreach (var position in cheque.Positions)
                Console.WriteLine("  " + position.Name + " x " + position.Quantity + " = " + position.Amount + " [" + position.Category + "]");
            // Returning true accepts every cheque, so the plug-in never sees the register refuse
            // one.
            return true;
        }

        /// <param name="args">descriptor settings as Name=Value</param>
        public static void Main(string[] args)
        {
            var export = new RK7Export();
            var descriptor = export.CreateDescriptor();
            foreach (var arg in args)
            {
                // The split happens at the first '=' only, so "Name=a=b" sets Name to "a=b"; an
                // argument with no '=' gives one part and is refused below.
                var pair = arg.Split('=', 2);
                var setting = typeof(RK7Descriptor).GetProperty(pair[0]);
                if (setting == null || pair.Length < 2)
                {
                    Console.Error.WriteLine("not a setting: " + arg);
                    return;
                }
                // The invariant culture makes "0.5" parse the same on any machine locale; a value
                // that cannot be converted throws and ends the host.
                setting.SetValue(descriptor, Convert.ChangeType(pair[1], setting.PropertyType, CultureInfo.InvariantCulture));
            }
            var interactor = export.CreateInteractor(new Program(), descriptor);
            Console.WriteLine("Init: " + interactor.Init());
            Console.WriteLine("Start: " + interactor.Start());
            // The poller runs until Enter is pressed; then Stop is called.
            Console.ReadLine();
            Console.WriteLine("Stop: " + interactor.Stop());
        }
    }
}
