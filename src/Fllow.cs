/*
 * Moves this object toward a target point each frame, one axis at a time. The target point is the
 * target's position plus the per-axis offsets. Each axis moves at its own fixed speed and snaps
 * exactly onto the point once it is within one frame's step. Axes that are switched off keep their
 * current coordinate, and nothing moves while target is null.
 */
using System;
using UnityEngine;

public class Fllow : MonoBehaviour {


	/// <summary>
	/// 是否跟随x轴，y轴，z轴
	/// </summary>
	public bool x = true;
	public bool y = true;
	public bool z = true;

	/// <summary>
	/// 跟随x，y，z轴运动的速度
	/// </summary>
	public float speedX = 5;
	public float speedY = 5;
	public float speedZ = 5;

	/// <summary>
	/// 想要跟随的目标，及攻击距离调整值
	/// </summary>
	public Transform target;
	public float offsetX;
	public float offsetY;
	public float offsetZ;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

		//检测目标是否为空，是则不执行下列代码
		if (target == null) return;

		//获取当前物体的位置
		Vector3 tempFindTarget = transform.position;
		Vector3 tempTran = transform.position;

		//比较除要跟随轴意外的轴的位置，避免模型发生旋转
		if (x) tempFindTarget.x = target.position.x+offsetX;
		if (y) tempFindTarget.y = target.position.y+offsetY;
		if (z) tempFindTarget.z = target.position.z+offsetZ;

		//比较x，y，z轴的位置，并调整位置，使之跟随，且达到目标后不再运动
		if (GUtil.Distance(tempFindTarget.x, transform.position.x) < speedX * Time.deltaTime) {
			tempTran.x = tempFindTarget.x;
		} else {
			tempTran.x = this.transform.position.x + GUtil.Normalized(tempFindTarget.x - transform.position.x) * speedX * Time.deltaTime;
		}

		if (GUtil.Distance(tempFindTarget.y, this.transform.position.y) < speedY * Time.deltaTime) {
			tempTran.y = tempFindTarget.y;
		} else {
			tempTran.y = this.transform.position.y + GUtil.Normalized(tempFindTarget.y - transform.position.y) * speedY * Time.deltaTime;
		}

		if (GUtil.Distance(tempFindTarget.z, transform.position.z) < speedZ * Time.deltaTime) {
			tempTran.z = tempFindTarget.z;
		} else {
			tempTran.z = this.transform.position.z + GUtil.Normalized(tempFindTarget.z - transform.position.z) * speedZ * Time.deltaTime;
		}

		// All three axes are computed from the same starting position and written together, so one
		// axis's move does not affect another's test.
		this.transform.position = tempTran;

	}
}
