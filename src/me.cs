/*
 * Empty Unity component; its Start and Update hooks do nothing.
 */
using UnityEngine;
using AdmobAdLib;
public class me : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
	}
}
