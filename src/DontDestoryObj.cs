/*
 * Calls DontDestroyOnLoad in Awake so its GameObject survives later scene loads.
 */
using UnityEngine;

public class DontDestoryObj : MonoBehaviour 
{
    void Awake()
    {
     	DontDestroyOnLoad(gameObject);
    }

}
