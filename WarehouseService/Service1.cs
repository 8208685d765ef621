/*
 * Runs as a Windows service that, on start, uses WMI to set NetTcpPortSharing to start
 * automatically and then starts two threads, each hosting one WCF ServiceHost over net.tcp on this
 * machine. Each worker opens its host, logs the endpoints and sleeps until OnStop interrupts it,
 * which closes the host. Errors are logged through Log.Instance and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;

namespace WarehouseService {
    public partial class Service1 : ServiceBase {
        /// <summary>
        /// Built along with the service object; OnStart starts these two threads and OnStop
        /// interrupts and joins them.
        /// </summary>
        private readonly List<Thread> _threads = new List<Thread> {
            new Thread(FileStreamWorker),
            new Thread(StringSetWorker)
        };

        public Service1() {
            InitializeComponent();
        }

        protected override void OnStart(string[] args) {
            try {
                // Runs before the threads start; it logs its own failures, so a WMI error does not
                // keep the hosts from starting.
                ChangeStartupType("NetTcpPortSharing", "Automatic");
                foreach(Thread thread in _threads.Where(thread => thread != null))
                    thread.Start();
            }
            catch(Exception e) {
                // A failure while starting a thread is logged here, and OnStart returns normally.
                Log.Instance.ErrorException("", e);
            }
        }

        protected override void OnStop() {
            // Every thread is interrupted before any is joined, so both hosts close in parallel;
            // the interrupt wakes each worker out of its infinite Sleep with
            // ThreadInterruptedException.
            foreach(Thread thread in _threads.Where(thread => thread != null))
                thread.Interrupt();
            // Each join waits at most one minute, so stopping can take up to two minutes.
            foreach(Thread thread in _threads.Where(thread => thread != null))
                thread.Join(new TimeSpan(0, 1, 0));
        }

        /// <summary>
        /// Hosts the FileStream type for the life of the thread; since the Sleep below never
        /// returns, control leaves only through an exception.
        /// </summary>
        private static void FileStreamWorker() {
            try {
                // Port -1 keeps the port out of the URI, so the default net.tcp port applies.
                Uri[] addresses = {
                    new UriBuilder(Uri.UriSchemeNetTcp, Environment.MachineName, -1, "ixreVex/Wharehouse/FileStream").Uri
                };
                using(var host = new ServiceHost(typeof(FileStream), addresses)) {
                    try {
                        host.Open();

                        host.Description.Endpoints.ToList().ForEach(x => Log.Instance.Info("Service address : {0}", x.Address));
                        host.Description.Endpoints.ToList().ForEach(x => Log.Instance.Trace("Service binding : {0}", x.Binding));
                        host.Description.Endpoints.ToList().ForEach(x => Log.Instance.Trace("Service endpoint : {0}", x.Name));

                        // Blocks this thread; the opened host keeps serving until OnStop
                        // interrupts it.
                        Thread.Sleep(-1);
                    }
                    catch(ThreadInterruptedException e) {
                        // A requested stop closes the host gracefully, leaving its state Closed so
                        // the check below returns without aborting.
                        host.Close();
                        Log.Instance.TraceException("", e);
                    }
                    catch (FaultException e) {
                        Log.Instance.ErrorException("", e);
                    }
                    catch (CommunicationException e) {
                        Log.Instance.ErrorException("", e);
                    }
                    catch (System.TimeoutException e) {
                        Log.Instance.ErrorException("", e);
                    }
                    catch (Exception e) {
                        Log.Instance.ErrorException("", e);
                    }
                    // After any other caught error the host is not Closed; for example, a
                    // CommunicationException from Open skips Close and reaches Abort.
                    if(host.State == CommunicationState.Closed)
                        return;
                    Log.Instance.Error("Aborting the service...");
                    host.Abort();
                }
            }
            catch(Exception e) {
                // Catches what escapes the inner handlers, such as a failing ServiceHost
                // constructor or a throwing Close, so the thread ends without an unhandled
                // exception.
                Log.Instance.ErrorException("", e);
            }
        }

        /// <summary>
        /// Same lifecycle as FileStreamWorker, hosting the StringSet type at its own path.
        /// </summary>
        private static void StringSetWorker() {
            try {
                Uri[] addresses = {
                    new UriBuilder(Uri.UriSchemeNetTcp, Environment.MachineName, -1, "ixreVex/Wharehouse/StringSet").Uri
                };
                using(var host = new ServiceHost(typeof(StringSet), addresses)) {
                    try {
                        host.Open();

                        host.Description.Endpoints.ToList().ForEach(x => Log.Instance.Info("Service address : {0}", x.Address));
                        host.Description.Endpoints.ToList().ForEach(x => Log.Instance.Trace("Service binding : {0}", x.Binding));
                        host.Description.Endpoints.ToList().ForEach(x => Log.Instance.Trace("Service endpoint : {0}", x.Name));

                        Thread.Sleep(-1);
                    }
                    catch(ThreadInterruptedException e) {
                        host.Close();
                        Log.Instance.TraceException("", e);
                    }
                    catch (FaultException e) {
                        Log.Instance.ErrorException("", e);
                    }
                    catch (CommunicationException e) {
                        Log.Instance.ErrorException("", e);
                    }
                    catch (System.TimeoutException e) {
                        Log.Instance.ErrorException("", e);
                    }
                    catch (Exception e) {
                        Log.Instance.ErrorException("", e);
                    }
                    if(host.State == CommunicationState.Closed)
                        return;
                    Log.Instance.Error("Aborting the service...");
                    host.Abort();
                }
            }
            catch(Exception e) {
                Log.Instance.ErrorException("", e);
            }
        }

        /// <summary>
        /// Calls Win32_Service.ChangeStartMode through WMI on the local machine; for
        /// "NetTcpPortSharing" the relative path becomes Win32_Service.Name='NetTcpPortSharing'.
        /// Errors are logged and not rethrown.
        /// </summary>
        private static void ChangeStartupType(string serviceName, string startupType) {
            try {
                var path = new ManagementPath {
                    Server = ".",
                    NamespacePath = @"root\CIMV2",
                    RelativePath = string.Format(CultureInfo.InvariantCulture, "Win32_Service.Name='{0}'", serviceName)
                };
                using(var service = new ManagementObject(path)) {
                    var inParams = service.GetMethodParameters("ChangeStartMode");
                    inParams["startmode"] = startupType;
                    service.InvokeMethod("ChangeStartMode", inParams, null);
                }
            }
            catch(Exception e) {
                Log.Instance.ErrorException("", e);
            }
        }
    }
}
