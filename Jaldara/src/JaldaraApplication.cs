using System;
using Android.App;
using Android.Runtime;
using GalreRa.Local;
using JaldaRa.Meta.Logic;
using JaldaRa.Meta.Service;

namespace Jaldara
{
    /// <summary>
    /// Created by the device before any activity: loads the stored settings and the translations.
    /// </summary>
    [Application]
    public class JaldaraApplication : Application
    {
        public JaldaraApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            SimpleCultureManager.Init(new XamarinLocalStorage(), new XamarinLocalSettings(), Helper.Helper.GetTranslationDataAsJsonString(this));
        }
    }
}
