using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

namespace VALSALOR.Tools
{
    /// <summary>
    /// Reads and writes objects as XML files (XmlSerializer). Each call puts its outcome into a new
    /// ReturnValues; a failed read returns null and ReturnValues.Ex holds the exception.
    /// </summary>
    public class JF_ObjectSerialization_cls
    {
        public JF_Return_cls ReturnValues { get; private set; } = new JF_Return_cls();

        public T ReadFromXML_DPNE<T>(string File_DPNE)
        {
            return ReadFromXML_DPNE<T>(File_DPNE, null, null);
        }

        public T ReadFromXML_DPNE<T>(string File_DPNE, Encoding Encoding_p)
        {
            return ReadFromXML_DPNE<T>(File_DPNE, Encoding_p, null);
        }

        public T ReadFromXML_DPNE<T>(string File_DPNE, TimeSpan? TimeOut_p)
        {
            return ReadFromXML_DPNE<T>(File_DPNE, null, TimeOut_p);
        }

        /// <summary>
        /// Encoding_p: how the file's bytes are read (null: as the XML file declares).
        /// TimeOut_p: how long to retry while the file is locked by another process (null: once).
        /// </summary>
        public T ReadFromXML_DPNE<T>(string File_DPNE, Encoding Encoding_p, TimeSpan? TimeOut_p)
        {
            ReturnValues = new JF_Return_cls();
            ReturnValues.DurationStopWatch.Name = "ReadFromXML_DPNE";
            ReturnValues.DurationStopWatch.Start(true);
            T Result = default(T);
            try
            {
                Result = RetryWhileLocked(TimeOut_p, () =>
                {
                    using (var Stream = new FileStream(File_DPNE, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        if (Encoding_p == null)
                        {
                            return (T)new XmlSerializer(typeof(T)).Deserialize(Stream);
                        }
                        return (T)new XmlSerializer(typeof(T)).Deserialize(new StreamReader(Stream, Encoding_p));
                    }
                });
                ReturnValues.ReturnString = File_DPNE;
            }
            catch (Exception ex)
            {
                Result = default(T);
                SetException(ex, "ReadFromXML_DPNE:" + File_DPNE);
            }
            ReturnValues.DurationStopWatch.Stop();
            return Result;
        }

        public bool WriteToXML_DPNE(object Object_p, string File_DPNE)
        {
            return WriteToXML_DPNE(Object_p, File_DPNE, Encoding.UTF8, null);
        }

        public bool WriteToXML_DPNE(object Object_p, string File_DPNE, Encoding Encoding_p)
        {
            return WriteToXML_DPNE(Object_p, File_DPNE, Encoding_p, null);
        }

        public bool WriteToXML_DPNE(object Object_p, string File_DPNE, TimeSpan? TimeOut_p)
        {
            return WriteToXML_DPNE(Object_p, File_DPNE, Encoding.UTF8, TimeOut_p);
        }

        /// <summary>
        /// Writes Object_p as XML; true when everything went well, else the exception is in
        /// ReturnValues.Ex.
        /// </summary>
        public bool WriteToXML_DPNE(object Object_p, string File_DPNE, Encoding Encoding_p, TimeSpan? TimeOut_p)
        {
            ReturnValues = new JF_Return_cls();
            ReturnValues.DurationStopWatch.Name = "WriteToXML_DPNE";
            ReturnValues.DurationStopWatch.Start(true);
            try
            {
                RetryWhileLocked(TimeOut_p, () =>
                {
                    using (var Writer = new StreamWriter(File_DPNE, false, Encoding_p ?? Encoding.UTF8))
                    {
                        new XmlSerializer(Object_p.GetType()).Serialize(Writer, Object_p);
                    }
                    return true;
                });
                ReturnValues.ReturnString = File_DPNE;
            }
            catch (Exception ex)
            {
                SetException(ex, "WriteToXML_DPNE:" + File_DPNE);
            }
            ReturnValues.DurationStopWatch.Stop();
            return ReturnValues.ResultIsEverythingOk;
        }

        private void SetException(Exception ex, string ExMsg_p)
        {
            ReturnValues.ResultBol = false;
            ReturnValues.ResultCode = -1;
            ReturnValues.Ex = ex;
            ReturnValues.ExMsg = ExMsg_p;
        }

        /// <summary>
        /// Runs Action_p; while it fails with an IOException other than a missing file or folder,
        /// retries until TimeOut_p has passed.
        /// </summary>
        private static TResult RetryWhileLocked<TResult>(TimeSpan? TimeOut_p, Func<TResult> Action_p)
        {
            DateTime End = DateTime.Now + (TimeOut_p ?? TimeSpan.Zero);
            while (true)
            {
                try
                {
                    return Action_p();
                }
                catch (IOException ex) when (!(ex is FileNotFoundException) && !(ex is DirectoryNotFoundException) && DateTime.Now < End)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
