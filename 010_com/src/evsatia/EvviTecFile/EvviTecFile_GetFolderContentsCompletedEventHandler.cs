namespace evsatia.EvviTecFile
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetFolderContentsCompletedEventHandler(object sender, GetFolderContentsCompletedEventArgs e);
}
