/// <summary>
/// Three key colors, numbered GREEN 0, BLUE 1 and RED 2 by order.
/// </summary>
public enum KEYCOLOR {GREEN, BLUE, RED};
