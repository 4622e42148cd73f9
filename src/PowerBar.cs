/*
 * Shows which of four power-ups is active and how much of it remains, as a row of segments.
 * SetValues shows only the icon for the given type. It hides the whole bar when the value is zero
 * or less and otherwise lights the matching number of segments.
 */
using UnityEngine;

public class PowerBar : MonoBehaviour 
{
	

	public enum PowerType
	{
		Magnet = 0,
		Shield = 1,
		DoubleJump = 2,
		X2 = 3
	}


	public GameObject[] bars;
	public GameObject Magnet;
	public GameObject Shield;
	public GameObject DoubleJump;
	public GameObject X2;

	public void SetValues( PowerType type, float value )
	{
		Magnet.SetActive( false );
		Shield.SetActive( false );
		DoubleJump.SetActive( false );
		X2.SetActive( false );

		switch(type)
		{
			case PowerType.Magnet:
				Magnet.SetActive( true );
				break;
			case PowerType.Shield:
				Shield.SetActive( true );
				break;
			case PowerType.DoubleJump:
				DoubleJump.SetActive( true );
				break;
			case PowerType.X2:
				X2.SetActive( true );
				break;

		}

		if( value <= 0.0f )
		{
			gameObject.SetActive( false );
		}
		else
		{
			gameObject.SetActive( true );

			for (int i = 0; i < bars.Length; i++)
			{
				// Segment i lights when i / bars.Length is less than value. With 10 bars and a
				// value of 0.35, segments 0 to 3 light, since their portions 0.0 to 0.3 are below
				// 0.35.
				float barPortion = (float)i / bars.Length;

				if( barPortion < value )
				{
					bars[i].SetActive( true );
				}
				else
				{
					bars[i].SetActive( false );
				}
			}
		}
	}
}
