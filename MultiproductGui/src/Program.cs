/*
 * Runs the main form as a single instance, guarded by a named mutex, and reports any exception
 * that escapes the message loop.
 */
using System;



using System.Windows.Forms;



namespace MultiproductGui

{
    static class Program

    {

        /// <summary>

        /// The main entry point for the application.

        /// </summary>

        [STAThread]

        static void Main()

        {

            bool releaseMutex;



            var instanceMutex = new System.Threading.Mutex(true, @"SyvezaMultiProductGui", out releaseMutex);



            // False means another process already owns the mutex; returning here skips the
            // finally, so only the owning process releases it.
            if(!releaseMutex)

            {

                MessageBox.Show("Another instance is already running.");

                return;

            }

            try

            {

                Application.EnableVisualStyles();

                Application.SetCompatibleTextRenderingDefault(false);

                Application.Run(new FormMain());

            }



            catch (Exception ex)

            {

                MessageBox.Show(ex.Message + ":\r\n" + ex.ToString());

                // Writing to the event log can itself throw; that failure is ignored so the
                // finally still runs.
                try

                {

                    System.Diagnostics.EventLog.WriteEntry("MIVAREX", ex.Message + ":\r\n" + ex.ToString());

                }

                catch { }

                 

            }

            finally

            {

                 instanceMutex.ReleaseMutex();

            }





        }

    }

}
