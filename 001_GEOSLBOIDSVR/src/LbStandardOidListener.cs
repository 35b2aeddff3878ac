using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace GeosLbOidLib
{
    /// <summary>
    /// Listens on one URL and answers each request with the next object id as plain text.
    /// The last id issued is kept in a file in the database folder, so no id repeats after a restart.
    /// </summary>
    public class LbStandardOidListener
    {
        private const string OidFileName = "LastOid.txt";

        private readonly HttpListener mListener = new HttpListener();
        private readonly string mOidFile;
        private long mLastOid;

        public LbStandardOidListener(string url, string databaseFolder)
        {
            if (!Directory.Exists(databaseFolder))
            {
                throw new DirectoryNotFoundException("Database folder not found: " + databaseFolder);
            }
            mOidFile = Path.Combine(databaseFolder, OidFileName);
            if (File.Exists(mOidFile))
            {
                mLastOid = long.Parse(File.ReadAllText(mOidFile).Trim(), CultureInfo.InvariantCulture);
            }
            // HttpListener prefixes must end with a slash; the usage examples have none.
            mListener.Prefixes.Add(url.EndsWith("/") ? url : url + "/");
        }

        /// <summary>
        /// Serves requests until the process is ended.
        /// </summary>
        public void RunIt()
        {
            mListener.Start();
            while (true)
            {
                HttpListenerContext context = mListener.GetContext();
                byte[] answer = Encoding.ASCII.GetBytes(NextOid().ToString(CultureInfo.InvariantCulture));
                context.Response.ContentType = "text/plain";
                context.Response.ContentLength64 = answer.Length;
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        private long NextOid()
        {
            // Requests are answered one after the other; the new id is stored before it goes out.
            mLastOid++;
            File.WriteAllText(mOidFile, mLastOid.ToString(CultureInfo.InvariantCulture));
            return mLastOid;
        }
    }
}
