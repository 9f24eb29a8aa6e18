/*
 * Models a STEP B-spline curve whose fields are filled from the raw string parameters of an entity
 * record. The degree is parsed as an integer, each control point string becomes an entity
 * reference, the form is parsed by enum name and the two flags are parsed as nullable logicals. A
 * separately parsed rational record can be attached later through CanMerge and Merge, and ToString
 * then also prints its weights. Subclasses extend the parameter list and append their own text
 * after this class's ToString output.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace STEPFileIO {
  [DisplayName("B_SPLINE_CURVE")]
  public class BSplineCurve : BoundedCurve {
    private int _degree;
    private List<EntityRef<CartesianPoint>> _control_points_list;
    private BSplineCurveForm _curve_form;
    /// <summary>
    /// Nullable because the value comes from a STEP logical, which may be unknown as well as true
    /// or false; a null value prints as an empty string in ToString.
    /// </summary>
    private bool? closed_curve;
    private bool? self_intersect;
    /// <summary>
    /// Stays null until Merge receives a RationalBSplineCurve; once set, the curve is rational and
    /// ToString appends its weights.
    /// </summary>
    private RationalBSplineCurve _rational_curve_data;

    public int Degree {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _degree; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _degree = value; }
    }

    public List<EntityRef<CartesianPoint>> ControlPointsList {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _control_points_list; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _control_points_list = value; }
    }

    public BSplineCurveForm CurveForm {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _curve_form; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _curve_form = value; }
    }

    public bool? ClosedCurve {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return closed_curve; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { closed_curve = value; }
    }

    public bool? SelfIntersect {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return self_intersect; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { self_intersect = value; }
    }

    public RationalBSplineCurve RationalBSpline {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _rational_curve_data; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _rational_curve_data = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BSplineCurve() { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BSplineCurve(string name) : base(name) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BSplineCurve(string name, string degree, string[] control_points_list,
        string curve_form, string closed_curve, string self_intersect) : base(name) {
      // int.Parse throws on a null or non-integer degree, so a malformed record fails here before
      // any other field is set.
      Degree = int.Parse(degree);
      ControlPointsList = new List<EntityRef<CartesianPoint>>(control_points_list.Length);
      foreach (string s in control_points_list)
        ControlPointsList.Add(new EntityRef<CartesianPoint>(s));
      // Enum.Parse must match an enum member name exactly as written and throws ArgumentException
      // for an unknown form.
      CurveForm = (BSplineCurveForm)Enum.Parse(typeof(BSplineCurveForm), curve_form);
      ClosedCurve = StepBoolean.ParseLogical(closed_curve);
      SelfIntersect = StepBoolean.ParseLogical(self_intersect);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString() {
      // ControlPointsList is null after the parameterless or name-only constructor, so an empty
      // sequence is joined instead, giving "control_points=()".
      string cpstr = string.Join(",", ControlPointsList ?? Enumerable.Empty<EntityRef<CartesianPoint>>());
      string weightsstr = string.Empty;
      if (RationalBSpline != null)
        weightsstr = String.Format(" weights=({0})",
          string.Join<double>(",", RationalBSpline.Weights));
      return base.ToString() +
        String.Format(" degree={0} control_points=({1}) curve_form={2} closed={3} self_intersect={4}",
        Degree, cpstr, CurveForm, ClosedCurve, SelfIntersect) + weightsstr;

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool CanMerge(StepEntity src) {
      // A rational record is accepted so it can be folded into this curve; any other source is
      // judged by the base rule.
      if (src is RationalBSplineCurve)
        return true;
      return base.CanMerge(src);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Merge(StepEntity src) {
      // The rational record is kept as a reference and the method returns without calling the base
      // merge.
      if (src is RationalBSplineCurve) {
        RationalBSpline = src as RationalBSplineCurve;
        return;
      }
      base.Merge(src);
    }
  }
}
