using System;

namespace MOReceive
{
    /// <summary>
    /// Records one MobileActive from the command line: Telco ServiceNum PhoneNumber Syntax MessageRequest.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            MobileActive model = new MobileActive();
            model.Telco = args[0];
            model.ServiceNum = args[1];
            model.PhoneNumber = args[2];
            model.Syntax = args[3];
            model.MessageRequest = args[4];
            model.CreatedDate = DateTime.Now;
            new DBMobileActive().Insert(model);
            Console.WriteLine("MobileActiveID " + model.MobileActiveID);
        }
    }
}
