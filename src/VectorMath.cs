/*
 * Static helper that divides one Vector3 by another, component by component.
 */
using UnityEngine;

public class VectorMath{

	public VectorMath () {
	
	}

	public static Vector3 divideValues(Vector3 numerator, Vector3 denominator){
		numerator.x/=denominator.x;
		numerator.y/=denominator.y;
		numerator.z/=denominator.z;
		return numerator;
	}


}
