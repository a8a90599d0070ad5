/*
 * Drifts the object across its local XY plane by a random step each frame, rerolling the step
 * every second and turning it back whenever it leaves the xMin..xMax, yMin..yMax box; z is kept.
 */
using UnityEngine;

public class RandomMovement : MonoBehaviour {
	/// <summary>
	/// Largest step per axis per frame; steps are not scaled by Time.deltaTime.
	/// </summary>
	public float velocidadMax;
	public float xMax;
	public float yMax;
	public float xMin;
	public float yMin;

	private float x, y;
	private float tiempo;
	private float angulo;

	// Use this for initialization
	void Start () {
		x = Random.Range( -velocidadMax, velocidadMax );
		y = Random.Range( -velocidadMax, velocidadMax ); 
		angulo = Mathf.Atan2( x, y ) * Mathf.Rad2Deg + 90;
	}
	
	// Update is called once per frame
	void Update () {
		tiempo = tiempo + Time.deltaTime;

		// Only the crossed axis is rerolled, signed back inward (past xMax, x falls in
		// [-velocidadMax, 0]); zeroing tiempo keeps the timed reroll below from undoing the turn.
		if( transform.localPosition.x > xMax ) {
			x = Random.Range( -velocidadMax, 0 );
			angulo = Mathf.Atan2( x, y ) * Mathf.Rad2Deg + 90;
			tiempo = 0;
		}
		if( transform.localPosition.x < xMin ) {
			x = Random.Range( 0, velocidadMax );
			angulo = Mathf.Atan2( x, y ) * Mathf.Rad2Deg + 90;
			tiempo = 0;
		}
		if( transform.localPosition.y > yMax ) {
			y = Random.Range( -velocidadMax, 0 );
			angulo = Mathf.Atan2( x, y ) * Mathf.Rad2Deg + 90;
			tiempo = 0;
		}
		if( transform.localPosition.y < yMin ) {
			y = Random.Range( 0, velocidadMax );
			angulo = Mathf.Atan2( x, y ) * Mathf.Rad2Deg + 90;
			tiempo = 0;	
		}
		
		if( tiempo > 1 ) {
			x = Random.Range( -velocidadMax, velocidadMax );
			y = Random.Range( -velocidadMax, velocidadMax ); 
			angulo = Mathf.Atan2( x, y ) * Mathf.Rad2Deg + 90;
			tiempo = 0;
		}
		
		transform.localPosition = new Vector3( transform.localPosition.x + x, transform.localPosition.y + y, transform.localPosition.z );
	}
}
