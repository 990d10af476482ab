/*
 * Plays the host's side for tests: logged errors and accepted cheques go into thread-safe queues
 * that tests read after the plug-in's background work has run. Static helpers build the XML
 * answers the parsers expect and flatten a cheque into one line that tests can compare.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using KKMGMSuite.SDK.Cheque;
using KKMGMSuite.SDK.Mi.Context;

namespace Mi.RK7.Tests
{
    /// <summary>
    /// The host's part in tests: collects log messages and the cheques it accepts.
    /// </summary>
    public class CollectingContext : IContext, ILogger, IRegister
    {
        public static readonly string DataFolder = Path.Combine(AppContext.BaseDirectory, "data");

        public readonly ConcurrentQueue<string> Errors = new ConcurrentQueue<string>();
        public readonly ConcurrentQueue<ChequeModel> Cheques = new ConcurrentQueue<ChequeModel>();
        /// <summary>
        /// Decides for each offered cheque whether it is registered; tests swap it to refuse some
        /// cheques or to count offers, and by default every cheque is accepted.
        /// </summary>
        public Func<ChequeModel, bool> Accept = c => true;

        public ILogger Log => this;
        public IRegister Register => this;

        public void Info(object sender, string message)
        {
        }

        public void Error(object sender, string message)
        {
            Errors.Enqueue(message);
        }

        /// <summary>
        /// Returns the Accept verdict so the caller sees a refusal, and queues only accepted
        /// cheques; the two extra arguments are ignored.
        /// </summary>
        public bool Cheque(ChequeModel cheque, bool bool1, int int1)
        {
            if (!Accept(cheque))
                return false;
            Cheques.Enqueue(cheque);
            return true;
        }

        public static string Answer(string command, string content)
        {
            return "<RK7QueryResult Status=\"Ok\" CMD=\"" + command + "\">" + content + "</RK7QueryResult>";
        }

        public static string MenuAnswer()
        {
            return Answer("GetRefData", "<RK7Reference Name=\"MENUITEMS\">" + File.ReadAllText(Path.Combine(DataFolder, "menu.xml")) + "</RK7Reference>");
        }

        /// <summary>
        /// Writes order name, sum and waiter, then positions as name, quantity, amount and
        /// category, then attributes as name=value, each group in brackets.
        /// </summary>
        public static string Describe(ChequeModel cheque)
        {
            return cheque.OrderName + " " + cheque.Sum + " " + cheque.WaiterName + " [" +
                   string.Join("; ", cheque.Positions.ConvertAll(p => p.Name + " " + p.Quantity + " " + p.Amount + " " + p.Category)) + "] [" +
                   string.Join("; ", cheque.Attributes.ConvertAll(a => a.Name + "=" + a.Value)) + "]";
        }
    }
}
