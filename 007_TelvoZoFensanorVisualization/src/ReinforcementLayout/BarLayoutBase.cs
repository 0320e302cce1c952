/*
 * Works out where reinforcement bars lie and how long they are. GetBarPositions turns two bounds
 * along one axis into single bar coordinates, stepping inwards from one or both ends.
 * CalculateBarPositions turns such a coordinate list into bars: it joins sorted neighbours in
 * pairs, spans a set-aside odd coordinate to a neighbour, or spans a lone coordinate to a bound
 * derived from ct_slab_distance. It then repeats each bar NumberOfBars times along x. Both methods
 * read spacings and diameters from ReinforcementDefinition, and neither writes any field.
 */
#pragma warning disable 1591

namespace ReinforcementLayout
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using devDept.Eyeshot;
    using devDept.Geometry;
    using TelvoZo.Fensanor.Entities;
    using devDept.Eyeshot.Entities;
    using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;

    /// <summary>
    /// Adds the two bar-layout calculations on top of ReinforcementBase; CalculateBarPositions
    /// reads cover, side, influencing diameter and bar count through the inherited Info.
    /// </summary>
    internal abstract class BarLayoutBase
        : ReinforcementBase
    {
        #region Constructor

        /// <summary>
        /// Hands the package to ReinforcementBase; this class keeps no state of its own.
        /// </summary>
        public BarLayoutBase(ReinforcementInfoPackage reinforcementInfo)
            : base( reinforcementInfo )
        {
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns one (length, centre point) tuple per bar, with the input coordinates as y
        /// values. An empty input returns an empty list. When NumberOfBars is 1 or less, each group
        /// yields a single tuple.
        /// </summary>
        public List<Tuple<double, Point3D>> CalculateBarPositions(
            IEnumerable<double> arr1d,
            ReinforcementInfoPackage reinforcement,
            double ct_slab_distance,
            bool skip_uneven = false,
            bool only_uneven = false)
        {
            // count starts at 1 because the first bar of each group is added before its loop,
            // which adds the other NumberOfBars - 1.
            var count = 1;
            var p1 = new Point3D();

            //create a list and copy the array
            var result_l = arr1d.ToList();

            var result_t = new List<Tuple<double, Point3D>>();
            Tuple<double, Point3D> tup;

            // even stays false for zero or one coordinate, so a lone coordinate reaches the
            // single-bar branch of each loop below.
            bool even = false;
            // Only the !even branches read this, and they run only after a coordinate has been set
            // aside; otherwise it stays 0.
            double uneven = 0;

            // Every bar is placed in the z = 0 plane.
            var z = 0.0;

            // adjust x-parameters so the second set of bars is added more inwards (x-axis)
            double distance = reinforcement.Definition.Diameter;
            // Example: cover 30, Spacing_1 20, Diameter 12 and influencing diameter 10 give x_1 =
            // 30 + 20 + 6 + 10 = 66, x_2 = 78 and spc = 32.
            var x_1 = Info.ConcreteCoverSide +
                      reinforcement.Definition.Spacing_1 +
                      reinforcement.Definition.Diameter / 2 +
                      Info.InfluencingBarDiameter;
            var x_2 = x_1 + distance;
            var spc = reinforcement.Definition.Spacing_1 + reinforcement.Definition.Diameter;
            double x_3;

            // Offset added to or subtracted from ct_slab_distance to find the far end of a bar
            // built from a lone coordinate.
            var distance_to_edge = reinforcement.InfluencingReinforcement.Spacing_0 / 2d +
                                   reinforcement.InfluencingReinforcement.Spacing_1 +
                                   reinforcement.InfluencingReinforcement.Diameter;

            // Mirrors x offsets and the per-bar step to negative x on the left side; x_2 was taken
            // before this, so it stays one diameter beyond x_1 in magnitude.
            if ( Info.Side == ElementSide.Left )
            {
                x_1 = -x_1;
                x_2 = -x_2;

                distance = -distance;
                spc = -spc;
            }

            // if only one elem, then it is uneven
            if ( result_l.Count( ) > 1 )
                even = result_l.Count( ) % 2 == 0;

            //removes the unpaired bar to allow all rows with more than 1 elem
            if ( !even && result_l.Count( ) > 1 )
            {
                // Both flags set aside the last coordinate in input order, since sorting only
                // happens afterwards.
                if ( skip_uneven )
                {
                    uneven = !even
                                 ? result_l.LastOrDefault( )
                                 : 0;
                    result_l.Remove( uneven );
                }
                else if ( only_uneven )
                {
                    uneven = !even
                                 ? result_l.LastOrDefault( )
                                 : 0;
                    result_l.Remove( uneven );
                }
                else if ( ( result_l.Count( ) - 1 ) / 2 % 2 == 1 )
                {
                    // Takes the second-to-last input coordinate when half of the remaining count
                    // is odd, else the last. Example: 7 coordinates give (7 - 1) / 2 = 3, odd, so
                    // index 5 goes; 5 coordinates give 2, even, so index 4 goes.
                    uneven = !even
                                 ? result_l.ElementAt( result_l.Count( ) - 2 )
                                 : 0;
                    result_l.Remove( uneven );
                }
                else
                {
                    uneven = !even
                                 ? result_l.Last( )
                                 : 0;
                    result_l.Remove( uneven );
                }
            }

            // After any removal the count is even, one or zero; sorting ascending makes entries j
            // and j + 1 the neighbours joined into one bar.
            result_l.Sort( );

            if ( skip_uneven )
            {
                // Here a lone coordinate spans towards ct_slab_distance minus the edge offset, and
                // the set-aside one joins the lowest sorted coordinate.
                for ( var j = 0; j < result_l.Count( ); j++ )
                {
                    if ( result_l.Count( ) == 1 )
                    {
                        // Example: coordinate 100, ct_slab_distance 500 and edge offset 50 give
                        // length 350 and centre 100 + 175 = 275.
                        var length_0 = Math.Abs( ct_slab_distance - distance_to_edge -
                                                 result_l.ElementAt( j ) );
                        var center_0 = result_l.ElementAt( j ) + length_0 / 2;
                        p1 = new Point3D( x_2, center_0, z );

                        tup = new Tuple<double, Point3D>( length_0, p1 );
                        result_t.Add( tup );

                        for ( ; count < Info.Definition.NumberOfBars; count++ )
                        {
                            x_2 += spc;
                            p1 = new Point3D( x_2, center_0, z );

                            tup = new Tuple<double, Point3D>( length_0, p1 );
                            result_t.Add( tup );
                        }

                        break;
                    }
                    else if ( !even )
                    {
                        count = 1;
                        // Runs only at j = 0, since it sets even to true. Example: set-aside 50
                        // and lowest sorted 100 give length 50 and centre 75.
                        var length_dist = Math.Abs( uneven - result_l.FirstOrDefault( ) );
                        var center_dist = uneven + length_dist / 2;
                        p1 = new Point3D( x_2, center_dist, z );
                        x_3 = x_2;

                        tup = new Tuple<double, Point3D>( length_dist, p1 );
                        result_t.Add( tup );

                        for ( ; count < Info.Definition.NumberOfBars; count++ )
                        {
                            x_3 += spc;
                            p1 = new Point3D( x_3, center_dist, z );

                            tup = new Tuple<double, Point3D>( length_dist, p1 );
                            result_t.Add( tup );
                        }

                        even = true;
                    }


                    // Acts on even indices only, joining j with j + 1 into one bar centred between
                    // them. Example: [100, 300, 500, 700] gives two bars 200 long, centred at 200
                    // and 600.
                    if ( ( j + 1 ) % 2 != 0 & even )
                    {
                        count = 1;
                        var length_1 = Math
                                      .Abs( result_l.ElementAt( j + 1 ) - result_l.ElementAt( j ) );
                        var middle = length_1 / 2 + result_l.ElementAt( j );
                        p1 = new Point3D( x_1, middle, z );
                        x_3 = x_1;

                        tup = new Tuple<double, Point3D>( length_1, p1 );
                        result_t.Add( tup );

                        for ( ; count < Info.Definition.NumberOfBars; count++ )
                        {
                            x_3 += spc;
                            p1 = new Point3D( x_3, middle, z );

                            tup = new Tuple<double, Point3D>( length_1, p1 );
                            result_t.Add( tup );
                        }
                    }
                }
            }
            else if ( only_uneven )
            {
                // Same pairing as above, but a lone coordinate spans towards ct_slab_distance plus
                // the edge offset, and the set-aside one joins the highest sorted coordinate.
                for ( var j = 0; j < result_l.Count( ); j++ )
                {
                    // if the last row is handled, then cancel the loop
                    // no need to add all the other hooks
                    if ( result_l.Count( ) == 1 )
                    {
                        count = 1;
                        // Example: coordinate 600, ct_slab_distance 100 and edge offset 50 give
                        // length 450 and centre 600 - 225 = 375.
                        var length_0 = Math.Abs( result_l.ElementAt( j ) -
                                                 ( ct_slab_distance + distance_to_edge ) );
                        var center_0 = result_l.ElementAt( j ) - length_0 / 2;

                        p1 = new Point3D( x_2, center_0, z );
                        x_3 = x_2;

                        tup = new Tuple<double, Point3D>( length_0, p1 );
                        result_t.Add( tup );

                        for ( ; count < Info.Definition.NumberOfBars; count++ )
                        {
                            x_3 += spc;
                            p1 = new Point3D( x_3, center_0, z );

                            tup = new Tuple<double, Point3D>( length_0, p1 );
                            result_t.Add( tup );
                        }

                        break;
                    }

                    // if the first row is not even, then attach the uneven bar
                    // to this row and jump over it with even = true
                    // then skip the rest of the code
                    else if ( !even )
                    {
                        count = 1;
                        // Example: set-aside 900 and highest sorted 700 give length 200 and centre
                        // 800.
                        var length_dist = Math.Abs( uneven - result_l.LastOrDefault( ) );
                        var center_dist = uneven - length_dist / 2;

                        p1 = new Point3D( x_2, center_dist, z );
                        x_3 = x_2;

                        tup = new Tuple<double, Point3D>( length_dist, p1 );
                        result_t.Add( tup );

                        for ( ; count < Info.Definition.NumberOfBars; count++ )
                        {
                            x_3 += spc;
                            p1 = new Point3D( x_3, center_dist, z );

                            tup = new Tuple<double, Point3D>( length_dist, p1 );
                            result_t.Add( tup );
                        }

                        even = true;
                    }

                    // ignore the one in the middle
                    if ( ( j + 1 ) % 2 != 0 & even )
                    {
                        count = 1;
                        var length_1 = Math
                                      .Abs( result_l.ElementAt( j + 1 ) - result_l.ElementAt( j ) );
                        var middle = length_1 / 2 + result_l.ElementAt( j );
                        p1 = new Point3D( x_1, middle, z );
                        x_3 = x_1;

                        tup = new Tuple<double, Point3D>( length_1, p1 );
                        result_t.Add( tup );

                        for ( ; count < Info.Definition.NumberOfBars; count++ )
                        {
                            x_3 += spc;
                            p1 = new Point3D( x_3, middle, z );

                            tup = new Tuple<double, Point3D>( length_1, p1 );
                            result_t.Add( tup );
                        }
                    }
                }
            }
            else
            {
                // Lone and paired coordinates are handled as in the only_uneven branch; only the
                // set-aside bar differs.
                for ( var j = 0; j < result_l.Count( ); j++ )
                {
                    // if the last row is handled, then cancel the loop
                    // no need to add all the other hooks
                    if ( result_l.Count( ) == 1 )
                    {
                        count = 1;
                        var length_0 = Math.Abs( result_l.ElementAt( j ) -
                                                 ( ct_slab_distance + distance_to_edge ) );
                        var center_0 = result_l.ElementAt( j ) - length_0 / 2;

                        p1 = new Point3D( x_2, center_0, z );
                        x_3 = x_2;

                        tup = new Tuple<double, Point3D>( length_0, p1 );
                        result_t.Add( tup );

                        for ( ; count < Info.Definition.NumberOfBars; count++ )
                        {
                            x_3 += spc;
                            p1 = new Point3D( x_3, center_0, z );

                            tup = new Tuple<double, Point3D>( length_0, p1 );
                            result_t.Add( tup );
                        }

                        break;
                    }

                    // if the first row is not even, then attach the uneven bar
                    // to this row and jump over it with even = true
                    // then skip the rest of the code
                    if ( !even )
                    {
                        count = 1;
                        // pos is the first index of the upper half of the sorted list, so the
                        // set-aside coordinate is joined to the one next to the middle.
                        var pos = result_l.Count( ) / 2;
                        var length_dist = Math.Abs( uneven - result_l.ElementAt( pos ) );
                        double center_dist;

                        // This test matches the removal rule: the remaining count is one less than
                        // the input, so half of it odd means the second-to-last input coordinate
                        // was set aside. Example: six left as [100..600] with 350 set aside gives
                        // pos 3, length 50 and centre 325.
                        if ( result_l.Count( ) / 2 % 2 == 1 )
                            center_dist = uneven - length_dist / 2;
                        else
                            center_dist = result_l.ElementAt( pos ) - length_dist / 2;

                        p1 = new Point3D( x_2, center_dist, z );
                        x_3 = x_2;

                        tup = new Tuple<double, Point3D>( length_dist, p1 );
                        result_t.Add( tup );

                        for ( ; count < Info.Definition.NumberOfBars; count++ )
                        {
                            x_3 += spc;
                            p1 = new Point3D( x_3, center_dist, z );

                            tup = new Tuple<double, Point3D>( length_dist, p1 );
                            result_t.Add( tup );
                        }

                        even = true;
                    }

                    // ignore the one in the middle
                    if ( ( j + 1 ) % 2 != 0 & even )
                    {
                        count = 1;
                        var length_1 = Math
                                      .Abs( result_l.ElementAt( j + 1 ) - result_l.ElementAt( j ) );
                        var middle = length_1 / 2 + result_l.ElementAt( j );
                        p1 = new Point3D( x_1, middle, z );
                        x_3 = x_1;

                        tup = new Tuple<double, Point3D>( length_1, p1 );
                        result_t.Add( tup );

                        for ( ; count < Info.Definition.NumberOfBars; count++ )
                        {
                            x_3 += spc;
                            p1 = new Point3D( x_3, middle, z );

                            tup = new Tuple<double, Point3D>( length_1, p1 );
                            result_t.Add( tup );
                        }
                    }
                }
            }

            // Groups appear in build order: a lone or set-aside group first, then the pairs from
            // the lowest coordinate up.
            return result_t;
        }

        // Here we produce a list of bar positions between the two given bounds
        // By that, we have several bars on one lane
        public IEnumerable<double> GetBarPositions(
            double fwd,
            double bwd,
            ReinforcementDefinition definition,
            bool half_first,
            bool half_last)
        {
            // Distance between bars
            var spcBot = definition.Spacing_2 + definition.Diameter;

            // Both bounds are pulled in from fwd and bwd. A half_first or half_last end moves by
            // half a diameter; any other end moves by half of Spacing_0, plus one diameter and
            // Spacing_1 when NumberOfBars exceeds 2. half_first wins when both flags are set.
            double firstBar_forwards, lastBar_backwards;
            bool even__;

            // Positions are unsorted when both ends are stepped; CalculateBarPositions sorts its
            // copy before pairing.
            var result_arr1d = new List<double>( );

            // check if to apply spacing middle
            // this is the case when more then 2 bars are in place
            if ( definition.NumberOfBars > 2 )
            {
                if ( half_first )
                {
                    firstBar_forwards = fwd + definition.Diameter / 2;
                    lastBar_backwards = bwd - definition.Spacing_0 / 2
                                            - definition.Diameter
                                            - definition.Spacing_1;
                }
                else if ( half_last )
                {
                    firstBar_forwards = fwd + definition.Spacing_0 / 2
                                            + definition.Diameter
                                            + definition.Spacing_1;
                    lastBar_backwards = bwd - definition.Diameter / 2;
                }
                else
                {
                    firstBar_forwards = fwd + definition.Spacing_0 / 2
                                            + definition.Diameter
                                            + definition.Spacing_1;
                    lastBar_backwards = bwd - definition.Spacing_0 / 2
                                            - definition.Diameter
                                            - definition.Spacing_1;
                }
            }
            else
            {
                if ( half_first )
                {
                    firstBar_forwards = fwd + definition.Diameter / 2;
                    lastBar_backwards = bwd - definition.Spacing_0 / 2;
                }
                else if ( half_last )
                {
                    firstBar_forwards = fwd + definition.Spacing_0 / 2;
                    lastBar_backwards = bwd - definition.Diameter / 2;
                }
                else
                {
                    firstBar_forwards = fwd + definition.Spacing_0 / 2;
                    lastBar_backwards = bwd - definition.Spacing_0 / 2;
                }
            }


            // Counts whole spacings between the inset bounds and drops one when the leftover is
            // under five diameters. Convert.ToInt32 rounds to nearest, so float error in the
            // division does not lose a spacing. Example: bounds 0 and 1000 with spcBot 200 and
            // Diameter 20 give rest 0, so 5 - 1 = 4; bounds 0 and 1150 give rest 150, so 5.
            var mainsFirstBar = lastBar_backwards - firstBar_forwards;
            var restBottom = mainsFirstBar % spcBot;
            var numberOfBars = Convert.ToInt32( ( mainsFirstBar - restBottom ) / spcBot );

            // A negative span gives a negative rest, because % keeps the dividend's sign, so the
            // count ends at zero or below and no bars are added.
            if ( restBottom < 5 * definition.Diameter )
                numberOfBars -= 1;

            if ( half_first )
            {
                // Steps down from the back bound, so positions come out descending and the inset
                // bound itself is never included.
                if ( numberOfBars > 0 )
                    for ( var count = 0; count < numberOfBars; count++ )
                    {
                        lastBar_backwards -= spcBot;
                        result_arr1d.Add( lastBar_backwards );
                    }
            }
            else if ( half_last )
            {
                // Steps up from the front bound, giving ascending positions that exclude the bound
                // itself.
                if ( numberOfBars > 0 )
                    for ( var count = 0; count < numberOfBars; count++ )
                    {
                        firstBar_forwards += spcBot;
                        result_arr1d.Add( firstBar_forwards );
                    }
            }
            else if ( numberOfBars == 1 )
            {
                // With neither flag set, a single bar sits midway between the two inset bounds.
                firstBar_forwards += Math.Abs( firstBar_forwards - lastBar_backwards ) / 2;
                result_arr1d.Add( firstBar_forwards );
            }
            else if ( numberOfBars > 1 )
            {
                even__ = numberOfBars % 2 == 0 ? true : false;

                // base_count is half the bars rounded down, one front and one back bar per pass.
                var base_count = numberOfBars % 2 == 0 ? numberOfBars / 2 : ( numberOfBars - 1 ) / 2;

                // Each pass adds a bar stepped from the front, then one stepped from the back if
                // the two are still at least five diameters apart, so the list alternates ends.
                // Example: bounds 0 and 1150 with 5 bars give 200, 950, 400, 750.
                for ( var count = 0; count < base_count; count++ )
                {
                    firstBar_forwards += spcBot;
                    lastBar_backwards -= spcBot;
                    result_arr1d.Add( firstBar_forwards );

                    // 5 diameters = some arbitrary value for joint, could cause problems
                    if ( Math.Abs( firstBar_forwards - lastBar_backwards ) >=
                         definition.Diameter * 5 )
                        result_arr1d.Add( lastBar_backwards );

                    // For an odd count the middle bar goes last, one step past the final front
                    // bar; in the example it is 600, as 750 - 600 = 150 ≥ 100.
                    if ( count == base_count - 1 && !even__ )
                        // 5 diameters = some arbitrary value for joint, could cause problems
                        if ( Math.Abs( firstBar_forwards + spcBot - lastBar_backwards ) >=
                             definition.Diameter * 5 )
                            result_arr1d.Add( firstBar_forwards + spcBot );
                }
            }

            // Can hold fewer than numberOfBars entries when a gap check fails, and is empty when
            // the count is zero or below.
            return result_arr1d;
        }

        #endregion Public Methods
    }
}
