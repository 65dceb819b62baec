/*
 * Enumerations that choose clamping, interpolation, orientation, connection and gizmo display
 * options for splines, and which Unity update loop a component uses.
 */
using System;

public enum CurvyClamping { Clamp, Loop, PingPong }
public enum CurvyInterpolation { Linear,CatmulRom,TCB,Bezier }
public enum CurvyOrientation { None, Tangent, ControlPoints }
public enum CurvyOrientationSwirl { None, Segment, Spline }
public enum CurvySplineConnectorType { LastConnectFirst, FirstConnectFirst, LastConnectLast }

public enum CurvyInitialUpDefinition { ControlPoint, MinAxis }


[Flags]
public enum CurvySplineGizmos {
    None = 0,
    Curve = 2,
    Approximation = 4,
    Tangents = 8,
    Orientation = 16,
    Labels = 32,
    UserValues = 64,
    Network = 128,
    /// <summary>
    /// 65535 sets the low sixteen bits, which include every named flag above, so All matches any
    /// combination.
    /// </summary>
    All = 65535
}

namespace FluffyUnderware.Curvy {

    public enum CurvyUpdateMethod {Update, LateUpdate, FixedUpdate }

}
