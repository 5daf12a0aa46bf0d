/*
 * Trails the car from behind: FixedUpdate records the car's yaw, and LateUpdate eases the camera
 * toward that yaw and toward height above the car, places it distance back, then aims it at the
 * car.
 */
using UnityEngine;

[System.Serializable]
public partial class CarCameraScript : MonoBehaviour 
{	
	public CarCameraScript()
	{
		distance= 3.2f;          //<-相機與角色的距離
		height= 1.4f;			//<-相機高度
		rotationDamping= 10.0f;		//<-角色移動造成相機左右搖晃的緩衝 越大越快
		heightDamping= 10.0f;		//<-角色移動造成相機上下搖晃的緩衝 越大越快
		zoomRacio= 10;           //<-拉進拉遠的速度
		
		DefaultFOV= 60;
		rotate= true;			//<-角色跟著相機旋轉?
	}
	
	
	// camera work postion update
    public virtual void LateUpdate() 
	{
		//如果相機看著的物體是空的就離開
		if (car == null)
			return;
		
		//車子屁股後的角度
		float wantedRotationAngle = rotationVector.y;
		//相機要到的高度
		float wantedHeight = car.position.y + height;
		
		//相機現在的角度
		float currentRotationAngle = transform.eulerAngles.y;
		//現在的高度
		float currentHeight = transform.position.y;
	
		// damp the car movement
		//慢慢轉到到車子屁股後面
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		// A factor of 10 at 0.02 s per frame gives 0.2, closing a fifth of the gap each frame;
		// Lerp clamps factors above 1.
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		transform.position = car.position;
		transform.position -= currentRotation * Vector3.forward * distance;	
		// Replacing y after the offset makes only the damped height count.
		Vector3 pos=transform.position; pos.y=currentHeight; transform.position=pos;
		
		
		//看著車子
		centerPosition = car.transform.position;
		centerPosition.y += centerHeight;
		transform.LookAt(centerPosition);
	}
	
	
	public virtual void FixedUpdate () 
	{
		if (car == null)
			return;	
		rotationVector.y = car.eulerAngles.y;	
	}
	
	public virtual void Main(){}
}
