/*
 * Shows a fractional life total as a row of heart sprites, one unit per heart. Start calls
 * Restart, which turns an upgrade level into the slot count and cap, fills life to the cap, then
 * has HartSetup show that many hearts and shift the row. Each later write to Live clamps the value
 * and redraws the hearts.
 */
using UnityEngine;

public class Lives : MonoBehaviour {
    public float LiveMax;
	public float LiveT;
	public float TestLive;
	public int IloscSlotow;
    public UISprite[] SercaSpr;
    
   

	public static Lives instance = null;
	/// <summary>
	/// Clamps to LiveMax, picks the heart for the integer part and sets its fill to the fraction.
	/// E.g. 2.5 half-fills heart 2, and HartFill fills hearts 0–1 and empties 3 upward.
	/// </summary>
	public float Live{
		get{return LiveT;}	
		set{ 
			if(value>LiveMax)
				value = LiveMax;
			LiveT=value;
			if(LiveT<1){
				SercaSpr[0].fillAmount = LiveT;
				HartFill(0);
			}
			else if(LiveT<2 && LiveT>=1){
				SercaSpr[1].fillAmount = (LiveT%1);
				HartFill(1);
			}
			else if(LiveT<3 && LiveT>=2){
				SercaSpr[2].fillAmount = (LiveT%2);
				HartFill(2);
			}
			else if(LiveT<4 && LiveT>=3){
				SercaSpr[3].fillAmount = (LiveT%3);
				HartFill(3);
			}
			else if(LiveT<5 && LiveT>=4){
				SercaSpr[4].fillAmount = (LiveT%4);
				HartFill(4);
			}
			else if(LiveT<6 && LiveT>=5){
				SercaSpr[5].fillAmount = (LiveT%5);
				HartFill(5);
			}
			else if(LiveT<=7 && LiveT>=6){
				SercaSpr[6].fillAmount = (LiveT%6);
				HartFill(6);
			}

		}
	} 
    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () {
		Restart();

	}

	void Restart(){
		// Level n gives n+1 slots; any other value keeps the previous count.
		switch(StoreManager.instance.UpgrateItems[5])
		{
		case 0:
			IloscSlotow =1;
			break;
		case 1:
			IloscSlotow=2;
			break;
		case 2:
			IloscSlotow=3;
			break;
		case 3:
			IloscSlotow=4;
			break;
		case 4:
			IloscSlotow=5;
			break;
		case 5:
			IloscSlotow=6;
			break;
		case 6:
			IloscSlotow=7;
			break;
			
		}
        LiveMax = IloscSlotow;
		Live = LiveMax;
		transform.localPosition = new Vector3(55, transform.localPosition.y, transform.localPosition.z);
		// Runs after Live is set, so its fill of 1 on every sprite overrides the setter's fills.
		HartSetup();
	}

	void HartSetup(){
        for (int a = 0; a < SercaSpr.Length; a++)
        {
            if (a <= (IloscSlotow - 1))
            {
                // Each shown heart moves the row 40 left from 55, so three hearts end at x = -65.
                transform.localPosition = new Vector3(transform.localPosition.x - 40, transform.localPosition.y, transform.localPosition.z);
                SercaSpr[a].gameObject.SetActive(true);
            }
            else
                SercaSpr[a].gameObject.SetActive(false);
        }
       foreach(UISprite spra in SercaSpr)
       {
            spra.fillAmount = 1;
        }
	}

	/// <summary>
	/// The heart at index is left alone so the setter's partial fill stays.
	/// </summary>
	void HartFill(int index)
	{
        for (int a = 0; a < SercaSpr.Length; a++)
        {
            if (index > a)
            {
                SercaSpr[a].fillAmount = 1;
              
                
            }else if(index < a){
                SercaSpr[a].fillAmount = 0;
            }
        }
	}

}
