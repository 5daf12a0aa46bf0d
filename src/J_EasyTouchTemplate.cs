/*
 * Empty behaviour with one method, Main, that does nothing.
 */
using UnityEngine;

[System.Serializable]
public class J_EasyTouchTemplate : MonoBehaviour {

	public virtual void Main(){}
}
