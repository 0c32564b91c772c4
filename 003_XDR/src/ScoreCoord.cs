/// <summary>
/// Mutable pair of integer x and y values, copied whenever assigned or passed.
/// </summary>
public struct ScoreCoord
{
    public int x;
    public int y;

    public ScoreCoord(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}
