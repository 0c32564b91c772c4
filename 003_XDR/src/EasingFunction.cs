/// <summary>
/// An easing curve from a start value to an end value over a duration: Init picks the curve and
/// the values, GetValue gives the value at a time since the start (the end value from the duration
/// on).
/// </summary>
public class EasingFunction
{
	public enum EaseType
	{
		easeOutQuart,
	}

	EaseType _type;
	float _start;
	float _end;
	float _duration;

	public void Init(EaseType type, float start, float end, float duration)
	{
		_type = type;
		_start = start;
		_end = end;
		_duration = duration;
	}

	public float GetValue(float time)
	{
		if (_duration <= 0f || time >= _duration) return _end;
		float t = time <= 0f ? 0f : time / _duration;
		switch (_type)
		{
			case EaseType.easeOutQuart:
			default:
				float u = 1f - t;
				return _start + (_end - _start) * (1f - u * u * u * u);
		}
	}
}
