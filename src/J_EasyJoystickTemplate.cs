/*
 * Empty behaviour; its single method, Main, has no body.
 */
using UnityEngine;

[System.Serializable]
public class J_EasyJoystickTemplate : MonoBehaviour {

	public virtual void Main(){}
}
