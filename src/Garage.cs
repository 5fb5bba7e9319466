using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

/// <summary>
/// Garage scene controller: holds the car list and the index of the car on show. The instance
/// registers itself as Garage.garage in Awake, for scripts that have no inspector reference, and
/// loads the data file's cars.
/// </summary>
public class Garage : MonoBehaviour
{
	public static Garage garage;

	public List<GDECarData> cars = new List<GDECarData>();

	//当前展示的车辆在 cars 中的序号
	public int nowCar;

	void Awake()
	{
		garage = this;
		cars = GDEDataExtensions.GetDataList<GDECarData>();
	}
}
