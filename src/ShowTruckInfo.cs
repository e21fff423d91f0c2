/*
 * Fills and opens the truck info popup for the truck this button represents. In kids mode only the
 * truck sprite changes. Otherwise the sprite is set and four stat fractions go to the InfoPanel,
 * which animates its bars to those x-scales. The popup is activated in every case, including truck
 * types the switch does not list.
 */
using UnityEngine;

public class ShowTruckInfo : MonoBehaviour {

    public Levels.TruckTypes truckType;
    public bool isKidsMode;

    public InfoPanel infoPopup;
    public UISprite truckImage;

    public UILabel steering;
    public UILabel speed;
    public UILabel weight;
    
    private void OnClick () 
    {           
        Debug.Log("showtruckinfo");
            switch (truckType)
            {
                case Levels.TruckTypes.TRUCK_1:
                    if (isKidsMode)
                    {
                        truckImage.spriteName = "truck2_kids";
                    }
                    else
                    {				
						// These fractions are bar widths, so 0.2 grows the power bar from 0 to a
						// fifth of full scale.
						infoPopup.setPower(0.2f);
						infoPopup.setSpeed(0.4f);
						infoPopup.setHandling(0.7f);
						infoPopup.setWeight(0.5f);
						
						// Starts the InfoPanel bar animation; this method does not set the number
						// labels' values.
						infoPopup.isAnimating = true;

                        truckImage.spriteName = "truck2";
                    }

                    break;
                case Levels.TruckTypes.TRUCK_2:
                    if (isKidsMode)
                    {
                        truckImage.spriteName = "truck1_kids";
                    }
                    else
                    {
                        truckImage.spriteName = "truck1";
                        infoPopup.setPower(0.6f);
						infoPopup.setSpeed(0.5f);
						infoPopup.setHandling(0.8f);
						infoPopup.setWeight(0.4f);
						
						infoPopup.isAnimating = true;
                    }
                    break;
                // TRUCK_3 uses the same sprite and stats as TRUCK_2.
                case Levels.TruckTypes.TRUCK_3:
                    if (isKidsMode)
                    {
                        truckImage.spriteName = "truck1_kids";
                    }
                    else
                    {						
                        truckImage.spriteName = "truck1";
                        infoPopup.setPower(0.6f);
						infoPopup.setSpeed(0.5f);
						infoPopup.setHandling(0.8f);
						infoPopup.setWeight(0.4f);
						
						infoPopup.isAnimating = true;
                    }
                    break;
            }
            NGUITools.SetActive(infoPopup.gameObject, true);
    }
}
