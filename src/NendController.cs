/*
 * On Japanese systems, keeps the icon-ad object across scenes and pauses the icon when the app
 * pauses; on other systems it destroys itself.
 */
using UnityEngine;

public class NendController : MonoBehaviour {

    public NendAdIcon icon;

    void Awake()
    {
		if(Application.systemLanguage == SystemLanguage.Japanese){
        	DontDestroyOnLoad(gameObject);
		}else{
			Destroy(gameObject);
		}
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            icon.Pause();
        }
    }

}
