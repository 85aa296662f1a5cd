/*
 * Lets a WPF storyboard animate a GridLength, such as a grid row height or column width, between
 * From and To. Both endpoints are dependency properties registered once in the static constructor.
 * The clock's progress drives a linear interpolation of their numeric values. Every result is
 * star-sized, whatever units From and To carry.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace ResourceTimePlanner.Ctrl.Ext
{
  class GridLengthAnimation : AnimationTimeline
  {
    public static readonly DependencyProperty FromProperty;
    public static readonly DependencyProperty ToProperty;

    static GridLengthAnimation()
    {
      FromProperty = DependencyProperty.Register("From", typeof(GridLength), typeof(GridLengthAnimation));
      ToProperty = DependencyProperty.Register("To", typeof(GridLength), typeof(GridLengthAnimation));
    }

    public override Type TargetPropertyType
    {
      get
      {
        return typeof(GridLength);
      }
    }

    /// <summary>
    /// Freezable cloning and freezing create their copies through this factory.
    /// </summary>
    protected override Freezable CreateInstanceCore()
    {
      return new GridLengthAnimation();
    }

    public GridLength From
    {
      get
      {
        return (GridLength)GetValue(GridLengthAnimation.FromProperty);
      }
      set
      {
        SetValue(GridLengthAnimation.FromProperty, value);
      }
    }

    public GridLength To
    {
      get
      {
        return (GridLength)GetValue(GridLengthAnimation.ToProperty);
      }
      set
      {
        SetValue(GridLengthAnimation.ToProperty, value);
      }
    }

    public override object GetCurrentValue(object defaultOriginValue, object defaultDestinationValue, AnimationClock animationClock)
    {
      double fromVal = ((GridLength)GetValue(GridLengthAnimation.FromProperty)).Value;
      double toVal = ((GridLength)GetValue(GridLengthAnimation.ToProperty)).Value;

      // Both branches give the same straight line. For example, with From 3, To 1 and progress
      // 0.25, the result is 0.75*2+1 = 2.5; with From 1, To 3 and progress 0.25, it is 0.25*2+1 =
      // 1.5.
      if (fromVal > toVal)
        return new GridLength((1 - animationClock.CurrentProgress.Value) * (fromVal - toVal) + toVal, GridUnitType.Star);
      else
        return new GridLength(animationClock.CurrentProgress.Value * (toVal - fromVal) + fromVal, GridUnitType.Star);
    }
  }
}
