using AlvaRia.TMR.Manager;
using AlvaRia.TMR.Util;

namespace AlvaRia.TMR.UI
{
    /// <summary>
    /// SendLoadingCtrl for the unload records, which UnloadInfo writes into data/Unloading.
    /// </summary>
    public class SendUnloadingCtrl : SendLoadingCtrl
    {
        protected override string Folder
        {
            get { return AppManager.DataFolder + "/Unloading/"; }
        }

        protected override string Pattern
        {
            get { return "UnLoad*.xml"; }
        }

        protected override bool Upload(string name, string xmlContent, out string errors)
        {
            return HttpHelper.UploadUnloading(name, xmlContent, out errors);
        }
    }
}
