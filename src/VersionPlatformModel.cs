/// <summary>
/// Platform entries of Version; nothing reads them yet.
/// </summary>
public class Ios
{
}

public class Android
{
}
