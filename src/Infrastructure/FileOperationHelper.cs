using System;
using System.IO;
using System.Threading;
using Common.Logging;

namespace MonitoringService.Infrastructure
{
    /// <summary>
    /// Handles operations on Files
    /// </summary>
    public class FileOperationHelper
    {
        #region Fields

        private static readonly ILog Logger = LogManager.GetLogger(typeof(FileOperationHelper));

        private readonly string _applicationTempFolder;

        /// <summary>
        /// Shared by all calls on this instance, so retries of different files affect each other's
        /// count.
        /// </summary>
        private int _copyFileRetryCounter;
        #endregion

        #region Constructor

        /// <summary>
        /// Initialize an instance of the <see cref="T: FileOperationHelper"/> class.
        /// </summary>
        /// <param name="applicationTempFolder">The path to the applications temp folder.</param>
        public FileOperationHelper(string applicationTempFolder)
        {
            this._applicationTempFolder = applicationTempFolder;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a copy of an original file to the targeted file
        /// </summary>
        /// <param name="originalFilePath">Path of the original file</param>
        /// <param name="tempFilePath">Path of the targeted file</param>
        public void CreateWorkingCopy(string originalFilePath, string tempFilePath)
        {
            Logger.Info("creating working copy from " + originalFilePath + ". Target file name: " + tempFilePath);
            Console.WriteLine("creating working copy from " + originalFilePath + ". Target file name: " + tempFilePath);

            // Creation failures are only logged; the copy below then fails and enters the retry
            // path.
            this.CreateDirectory(this._applicationTempFolder);

            // The counter reaches 6 before this branch runs, so a file gets the first attempt plus
            // six retries, seven in total, about 12 seconds of sleeping, before giving up with an
            // IOException, so that the caller reads no stale or missing working copy.
            if (this._copyFileRetryCounter > 5)
            {
                // max number of retries reached, cannot process file

                this._copyFileRetryCounter = 0;
                Logger.Info("max number of file copy retries reached. Cannot process file!");
                Console.WriteLine("max number of file copy retries reached. Cannot process file!");

                throw new IOException("Could not create a working copy of " + originalFilePath + ".");
            }

            try
            {
                // Overwrites an existing target file.
                File.Copy(originalFilePath, tempFilePath, true);

                // everything went fine, reset the retry counter

                this._copyFileRetryCounter = 0;
            }
            catch (Exception e)
            {
                // something went wrong, try again later
                Logger.Warn("Could not copy file. " + e.Message);
                Console.WriteLine("Could not copy file. " + e.Message);

                Logger.Info("Will try again in 2 sec.");
                Console.WriteLine("Will try again in 2 sec.");
                // Blocks the calling thread for the whole retry sequence.
                Thread.Sleep(2000);

                this._copyFileRetryCounter++;

                // Retries by recursion; depth is bounded by the counter check above.
                this.CreateWorkingCopy(originalFilePath, tempFilePath);
            }
        }

        #endregion

        #region Privates Methods

        private void CreateDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception e)
                {
                    Logger.Error("Could not create folder: " + path);
                    Console.WriteLine("Could not create folder: " + path);
                    Logger.Error(e);
                    Console.WriteLine(e);
                }
            }
        }
        #endregion
    }
}
