namespace PCC.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal Resources() { }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager { get {
                if ((resourceMan == null))
                {
                    resourceMan = new System.Resources.ResourceManager("PCC.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            } }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture { get; set; }
    }
}
