/*
 * Copies speed in km, RPM and gear from the engine on this object into its SpeedometerUI each
 * frame, after Start loads a UI template.
 */
using UnityEngine;

[AddComponentMenu ("")]
public class SpeedometerUIVehicleConnector : MonoBehaviour
{
    private SpeedometerUI           oSpeedometerUI;
    private RacingGameKit.RGKCar.RGKCar_Engine oEngine;

    void Start()
    {
		oSpeedometerUI = GetComponent<SpeedometerUI>();
        oSpeedometerUI.LoadUITemplate("AbbathLike_2.xml");
		oEngine = GetComponent<RacingGameKit.RGKCar.RGKCar_Engine>();
	}

    void Update()
    {
        // With no engine here, the template still loads but the values never update.
        if (oEngine != null)
        {
            oSpeedometerUI.Speed = oEngine.SpeedAsKM;
            oSpeedometerUI.RPM = oEngine.RPM;
			oSpeedometerUI.Gear = oEngine.Gear.ToString();
        }
    
    }

}
