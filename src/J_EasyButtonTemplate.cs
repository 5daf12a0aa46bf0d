/*
 * Empty behaviour whose only method, Main, does nothing.
 */
using UnityEngine;

[System.Serializable]
public class J_EasyButtonTemplate : MonoBehaviour {

	public virtual void Main(){}
}
