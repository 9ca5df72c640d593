using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
        // Event arguments passed when an ad fails to load.
        public class AdFailedToLoadEventArgs:System.EventArgs {

                // The error message of why the ad failed to load.
                public string Message { get; set; }

        }
}
