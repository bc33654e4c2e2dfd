/*
 * Carries the type and amount of an ad reward to event handlers.
 */
using System;

namespace GoogleMobileAds.Api {

    public class Reward : EventArgs {

        public string Type { get; set; }
        public double Amount { get; set; }

    }
}
