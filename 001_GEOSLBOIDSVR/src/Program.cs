/*
 * Console entry point that takes a listen URL and a database path from the command line, builds an
 * LbStandardOidListener from them and calls RunIt. Any third argument turns on full exception
 * output. On failure it prints the error and the usage text, then waits for a key.
 */
using GeosLbOidLib;
using System;

namespace GEOS_LB_OIDSVR
{
    class Program
    {
        private LbStandardOidListener mServer;
        private String mServiceUrl;
        private String mLocation;
        private bool mDebug;

        /// <summary>
        /// Main hands off to an instance so Run can keep its settings in fields.
        /// </summary>
        static void Main(string[] args)
        {
            new Program().Run(args);
        }
        private void PrintBanner()
        {
            Console.WriteLine("BraviTra Standardoid Server. (copyright 2016-2022 Northwind Tools Inc. (c) 2023-2024 Contoso Systems Ltd.)");
        }

        private void Usage()
        {
            PrintBanner();
            Console.WriteLine("Usage:");
            Console.WriteLine("");
            Console.WriteLine("  BraviTra_OIDServer <Url to Listen> <Path to Database Files>");
            Console.WriteLine("");
            Console.WriteLine("Url examples:");
            Console.WriteLine("http://localhost:61777/my_own_oids (local use only) or");
            Console.WriteLine("http://*:7654/my_oid_service (needs admin rights)");
        }

        private void Run(string[] args)
        {
            // With fewer than two arguments it prints usage and returns without creating a
            // listener.
            if (args.Length < 2)
            {
                Usage();
                return;
            }
            PrintBanner();
            mServiceUrl = args[0];
            mLocation = args[1];
            mDebug = false;
            // Any third argument turns on debug output, whatever its value, so "url path x" works.
            if (args.Length > 2)
            {
                mDebug = true;
            }
            try 
            {
                // The constructor and RunIt share one try block, so an exception from either one
                // reaches the catch.
                mServer = new LbStandardOidListener(mServiceUrl, mLocation);
                mServer.RunIt();
            }
            catch (Exception e)
            {
                Console.WriteLine("");
                if (mDebug)
                {
                    Console.WriteLine(e.ToString());
                }
                else
                {
                    Console.WriteLine(e.Source + ": ");
                    Console.WriteLine(e.Message);
                }
                Console.WriteLine("");
                Usage();
                Console.WriteLine("");
                Console.WriteLine("Waiting for a key ...");
                // ReadKey keeps the console open so the message can be read before the process
                // exits.
                Console.ReadKey();
            }
        }


    }
}
