/*
 * Stores right-side and left-side paths, each a list of Vector3 points.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathRocket
{
    public class PathInfoRight
    {
        public List<Vector3> rightPath_data;
    }

    public class PathInfoLeft
    {
        public List<Vector3> lefPath_data;
    }

    public List<PathInfoRight> pathOriginal_right;
    public List<PathInfoLeft> pathOriginal_left;
}
