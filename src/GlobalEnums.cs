/// <summary>
/// Global-namespace enums with explicit values, mostly starting at 0. NavigationOption and
/// NormalDirection set Both to 3, the bitwise OR of their 1 and 2 members.
/// </summary>
public enum MeshSegmentExtrusion
{
    FixedF = 0,
    FixedDistance = 1,
    Adaptive = 2,
    SegmentPoint = 3
}

public enum NavigationOption
{
    None = 0,
    Map = 1,
    World = 2,
    Both = 3
}

/// <summary>
/// As with NavigationOption, the mask test (value &amp; Front) != 0 holds for both Front and Both,
/// since 3 &amp; 1 = 1.
/// </summary>
public enum NormalDirection
{
    None = 0,
    Front = 1,
    Back = 2,
    Both = 3
}

public enum PointDirectionType
{
    PointDirection = 0,
    CaculateDirection = 1,
    TangentDirection = 2
}

public enum SectionHorizontalUvAlign
{
    Left = 0,
    Middle = 1,
    Right = 2
}

public enum SectionHorizontalUvMode
{
    StretchingFill = 0,
    FixLength = 1,
    Custom = 2
}

public enum SectionVerticalUvMode
{
    VerticsPostion = 0,
    ControlPointPosition = 1,
    VerticsAndControlPointPosition = 2
}

public enum TrafficCrossPositionType
{
    None = 0,
    ConnectorCross = 1,
    InnerCross = 2
}

public enum TrafficCrossSearchOption
{
    AllCross = 0,
    NearCross = 1
}

/// <summary>
/// Explicit numbers 0 to 3 keep the stored values fixed even if the members are reordered.
/// </summary>
public enum TransformAdjustCalculation
{
    Addition = 0,
    multiply = 1,
    Divide = 2,
    SetValue = 3
}

public enum TransformAdjustSpace
{
    World = 0,
    Self = 1,
    Local = 2
}

public enum TransformProperties
{
    Position = 0,
    Rotaition = 1,
    Scale = 2
}

public enum UVRepeatDirection
{
    Horizontal = 0,
    Vertical = 1
}
