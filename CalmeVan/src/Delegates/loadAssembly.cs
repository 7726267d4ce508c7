using System;
using System.Reflection;
using System.Windows.Forms;



namespace CalmeVan.Delegates
{
    [Serializable]
    public class loadAssembly: MarshalByRefObject
    {
        /// <summary>
        /// Static, so the last loaded assembly is shared by all instances in the AppDomain.
        /// </summary>
        static Assembly asm = null;

        /// <summary>
        /// Loads a file by path and then loads it again by name into the current domain.
        /// </summary>
        public void loadAssemblyToAppDomain(string assemblyPath)
        {
            asm = System.Reflection.Assembly.LoadFile(assemblyPath);
            AppDomain.CurrentDomain.Load(asm.GetName());
            if (asm.ReflectionOnly)
            {
                MessageBox.Show(AppDomain.CurrentDomain.FriendlyName);
            }
        }

    }
}
