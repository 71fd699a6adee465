// The axis that Cube's angle drives.
public enum _Axis { x, y }
