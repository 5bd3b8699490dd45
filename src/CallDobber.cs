/*
 * Keeps the first CallDobber alive across scene loads and destroys the whole GameObject of any
 * later copy, so only one persists.
 */
using UnityEngine;


//调用类

public class CallDobber : MonoBehaviour
{
    private static CallDobber _Instances;
    void Awake()
    {
        if (_Instances != null)
        {
            Destroy(gameObject);
        }
        else
        {
            _Instances = this;
            DontDestroyOnLoad(gameObject);
        }

    }
    private void Start()
    {
   
    }
}
