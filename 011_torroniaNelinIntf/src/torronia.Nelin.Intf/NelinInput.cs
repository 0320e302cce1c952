/*
 * Enums for structural input: six degrees of freedom, element kinds, bearing supports and joint
 * conditions.
 */
using torronia.Toolkit.Geometry;


namespace torronia.Nelin.Intf {
  public enum Direction { X, Y, Z, RotationX, RotationY, RotationZ }
  public enum ElementType { Bar, Rod}
  public enum BearingType {Fixed, Free, FreeWithDisplacement, Spring }
  public enum JointCondition { Fixed, Free }
}
