/*
 * An empty behaviour; PoliceCarContainer collects the direct children that carry it.
 */
using UnityEngine;

public class PoliceCar : MonoBehaviour {

}
