namespace Utility
{
    /// <summary>
    /// The const *_ORIG_* values stay fixed so names stored earlier can still be matched. The
    /// static fields further down are what gets displayed.
    /// </summary>
    public static class Constants
    {
        // true to set all names of things to "Cyber Hawk" rather than SDS/Detector.
        public const bool ALL_CYBER_HAWK_NAME_CHANGES_ENABLED = true;

        public const string DETECTOR_ORIG_NAME = "Detector";                                // original name of the detector. for upgrade purposes.
        public const string SDS_DETECTOR_ORIG_NAME = "Detector SDS ";                       // original name of the sds detector. for upgrade purposes.
        public const string SDS_DETECTOR_ORIG_WELCOME_TITLE = "Welcome to the SDS Migration Wizard";    // keep original title for backwards compatibility checking

        public const string DETECTOR_ORIG_NAMEs = "Detectors";                              // original name of the detector (PlURAL). for upgrade purposes.

        public const string CYBER_HAWK_NAME = "Cyber Hawk";
        public const string CYBER_HAWK_SDS_NAME = "Cyber Hawk";
        public const string CYBER_HAWK_WELCOME_TITLE = "Welcome to the Cyber Hawk Migration Wizard";
        public const string CYBER_HAWK_APPLIANCE = "Cyber Hawk appliance";

        /// <summary>
        /// Overwrites every display field with its CYBER_HAWK_* counterpart. It does not check
        /// ALL_CYBER_HAWK_NAME_CHANGES_ENABLED itself.
        /// </summary>
        public static void SetAllCyberHawkNames()
        {
            DETECTOR_DISPLAY_NAME = CYBER_HAWK_NAME;
            SDS_DETECTOR_DISPLAY_NAME = CYBER_HAWK_SDS_NAME;
            DETECTOR_WELCOME_TITLE = CYBER_HAWK_WELCOME_TITLE;
            DETECTOR_DISPLAY_NAME_APPLIANCES_CONTROL_LIST = CYBER_HAWK_NAME;                // appliances control panel
            DETECTOR_APPLIANCE_DISPLAY_NAME = CYBER_HAWK_APPLIANCE;
        }

        /// <summary>
        /// These are static, not const, so SetAllCyberHawkNames can replace them at run time. Each
        /// starts equal to its matching *_ORIG_* constant.
        /// </summary>
        public static string DETECTOR_DISPLAY_NAME = "Detector";                            // display name of the detector
        public static string SDS_DETECTOR_DISPLAY_NAME = "Detector SDS ";                   // display name of the sds detector
        public static string DETECTOR_WELCOME_TITLE = "Welcome to the SDS Migration Wizard";                // welcome message
        public static string DETECTOR_DISPLAY_NAME_APPLIANCES_CONTROL_LIST = "Detectors";   // display name in left pane: name over Detector list
        public static string DETECTOR_APPLIANCE_DISPLAY_NAME = "Detector";                  // when names a detector appliance as in the StatusTable

        public static string SITE_LEFT_PANEL_REPORTER_DISPLAY_NAME = "Reporter";            // website reports
    }


}
