using UnityEngine;

[AddComponentMenu ("")]
public class SpeedometerUIVehicleConnector : MonoBehaviour
{
    private SpeedometerUI           oSpeedometerIU;
    private RacingGameKit.RGKCar.RGKCar_Engine oEngine;

    void Start()
    {
		oSpeedometerIU = GetComponent<SpeedometerUI>();
        oSpeedometerIU.LoadUITeemplate("AbbathLike_2.xml");
		oEngine = GetComponent<RacingGameKit.RGKCar.RGKCar_Engine>();
	}

    void Update()
    {
        // Without an engine on this object the speedometer is never fed and keeps whatever the
        // template shows.
        if (oEngine != null)
        {
            oSpeedometerIU.Speed = oEngine.SpeedAsKM;
            oSpeedometerIU.RPM = oEngine.RPM;
			oSpeedometerIU.Gear = oEngine.Gear.ToString();
        }
    
    }

}
