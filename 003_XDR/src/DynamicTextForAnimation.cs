/*
 * Pushes the animatable colorA onto the text mesh every frame that they differ.
 */
using UnityEngine;

public class DynamicTextForAnimation : DynamicText
{
	public Color colorA = Color.white;

	protected override void Start ()
	{
		base.Start();
		colorA = color;
	}

	public void Update()
	{
		if( colorA != color )
			SetColor( colorA );
	}
}
