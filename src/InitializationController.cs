/*
 * On start, initializes the Parse, Chartboost, cross-promotion and remote-service controllers
 * using the current platform's IDs, then loads the scene whose title matches the bundle ID.
 */
using UnityEngine;

public class InitializationController : MonoBehaviour 
{
    void Start ()
    {
        UniParse.Instance.init( PlatformSettings.GetCurrentPlatformInfo().parseAPPID, PlatformSettings.GetCurrentPlatformInfo().parseRestAPIID );
        ChartBoostController.init( PlatformSettings.GetCurrentPlatformInfo().ChartBoostID, PlatformSettings.GetCurrentPlatformInfo().ChartBoostSignature, true );
        CPController.GetInstance().init( PlatformSettings.GetCurrentPlatformInfo().crossPromotionGroup );
        RemoteServiceController.GetInstance().init( PlatformSettings.GetCurrentPlatformInfo().crossPromotionGroup );
        // The remote config request follows the init call above, which first passes in the
        // cross-promotion group.
        RemoteServiceController.GetRemoteCPConfig();
        // The scene switch comes last, after every service above has been initialized.
        Application.LoadLevel( SwitchProjectController.GetInstance().getProjectTitle( PlatformSettings.GetCurrentPlatformInfo().bundleID ) );
    }

}
