namespace FileTicket_Wizard
{
    //Manages the number of instanceces of the specified application
    public class AppInstance
    {
        private string m_stProcName = null;
        public AppInstance(string ProcName) => m_stProcName = ProcName;

        //Returns existing application instance processes or null if no other instances are currently running
        public System.Diagnostics.Process InstanceExist()
        {
            System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcessesByName(m_stProcName);
            if (p.Length == 1 && System.Type.GetType("Mono.Runtime") != null)
            {
                // Mono lists the other programs it runs under its own name (mono-sgen); the
                // program's file is in their command line.
                System.Collections.Generic.List<System.Diagnostics.Process> same = new System.Collections.Generic.List<System.Diagnostics.Process>(p);
                foreach (System.Diagnostics.Process other in System.Diagnostics.Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(p[0].MainModule.FileName)))
                    try
                    {
                        if (System.IO.File.ReadAllText("/proc/" + other.Id + "/cmdline").Contains(m_stProcName + ".exe"))
                            same.Add(other);
                    }
                    catch (System.IO.IOException)
                    {
                    }
                p = same.ToArray();
            }

            // Length 1 means only the current process matches the name; a length of 0 also falls
            // through and returns null, since the loop finds nothing.
            if (p.Length == 1)
                return null;//no other instances are running
            else
            {
                System.Diagnostics.Process m_MyProc = System.Diagnostics.Process.GetCurrentProcess();
                for (int i = 0; i < p.Length; i++)
                    if (m_MyProc.Id != p[i].Id) return p[i];//containst reference to the instance process
                return null;
            }
        }
    }
}
