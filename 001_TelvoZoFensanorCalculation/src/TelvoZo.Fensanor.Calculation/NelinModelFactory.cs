/*
 * Builds a one-dimensional bar model for a nonlinear solver from support positions and load
 * combinations, then reads back vertical forces at those supports. CreateNelinModel gathers key
 * nodes: two ends, one per position, and one per load point, with load points that coincide with
 * an existing node merged into it by tag. It sorts them by X, inserts intermediate nodes so no bar
 * is longer than MaxSubSegmentLength, spreads each load into nodal ForceZ values by tributary
 * length, and chains neighbouring nodes into bars that share one section and material. The built
 * model is kept in a field, so GetResultLoadsAtDowels works only after a model has been created.
 */
using TelvoZo.Fensanor.Entities;
using torronia.Nelin.Intf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelvoZo.Fensanor.Calculation
{
    public class NelinModelFactory
    {
        /// <summary>
        /// Filled only by RememberNodeInCollection; CreateNelinModel collects its nodes in a local
        /// list of the same name instead.
        /// </summary>
        List<Node> allJoinNodes = new List<Node>();
        List<Element> elements = new List<Element>();

        /// <summary>
        /// Upper bound, in X units, on the length of a bar; GetNodesSubSegment splits any longer
        /// gap between key nodes into equal pieces no longer than this.
        /// </summary>
        int MaxSubSegmentLength = 20;
        /// <summary>
        /// Fields below are set by the second constructor and forwarded unchanged by
        /// CreateNelinModelForPositions.
        /// </summary>
        List<LoadCombination> loadCombinations;
        double TotalConcreteCrossSectionHeight;
        double RevealCrossSectionHeight;
        double ConcreteElasticityModulus;
        double ConcretePoissonNumber;
        double JointStartPosition;
        double JointEndPosition;
        /// <summary>
        /// Last model built by CreateNelinModel; GetResultLoadsAtDowels reads node ids and order
        /// from it.
        /// </summary>
        NelinModel nelinModel;

        /// <summary>
        /// Leaves loadCombinations null and every numeric field zero, so only calls to
        /// CreateNelinModel with explicit arguments get full input from this instance.
        /// </summary>
        public NelinModelFactory() { }
        /// <summary>
        /// Stores the inputs only; no model is built until CreateNelinModelForPositions is called.
        /// </summary>
        public NelinModelFactory(List<LoadCombination> loadCombinations, double h_1, double h_2, double eModulus, double poissonNumber, double jointStartPosition, double jointEndPosition)
        {            
            this.loadCombinations = loadCombinations;
            this.TotalConcreteCrossSectionHeight = h_1;
            this.RevealCrossSectionHeight = h_2;
            this.ConcreteElasticityModulus = eModulus;
            this.ConcretePoissonNumber = poissonNumber;
            this.JointStartPosition = jointStartPosition;
            this.JointEndPosition = jointEndPosition;
        }

        /// <summary>
        /// Создает модель NelinModel, а также все объекты, необходимые для нее.
        /// </summary>
        public NelinModel CreateNelinModel(
            List<double> elementPositions,
            List<LoadCombination> loadCombinations,
            double h_1,
            double h_2,
            double a,
            double eModulus, 
            double poissonNumber, 
            double jointStartPosition,
            double jointEndPosition)
        {

            Node node;
            // Local list, so each call starts from no nodes and earlier builds do not leak into
            // the new model.
            List<Node> allJoinNodes = new List<Node>();
            NelinModel nelinModel = new NelinModel();
            // Solver settings are fixed here and do not depend on any argument.
            nelinModel.MaxIterationSteps = 500;
            nelinModel.Tolerance = 10;
            nelinModel.WithConstructingHistory = true;
            nelinModel.WithGeometricNonlinearity = false;


            #region Сечение и Материал для компасран и скрепелок

            // These are the only section and material added, which is why every element later
            // takes index 0 of each.
            nelinModel.AddCrossSection(CreateCrossSectionRect("JointCS", h_1, h_2, a));
            nelinModel.AddMaterial(CreateMaterialConcrete("JointMT", eModulus, poissonNumber));
            #endregion

            #region Узлы - крайние

            // End node: Y and RotationX are fixed while Z is free, so the ends give no vertical
            // support; vertical reactions come from the T nodes.
            node = new Node("S");
            node.AddTag("S");
            node.X = jointStartPosition;
            node.Y = 0;
            node.SetBearingCondition(Direction.X, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.Y, new BearingCondition(BearingType.Fixed));
            node.SetBearingCondition(Direction.Z, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.RotationX, new BearingCondition(BearingType.Fixed));
            node.SetBearingCondition(Direction.RotationY, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.RotationZ, new BearingCondition(BearingType.Free));
            allJoinNodes.Add(node);

            node = new Node("E");
            node.AddTag("E");
            node.X = jointEndPosition;
            node.Y = 0;
            node.SetBearingCondition(Direction.X, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.Y, new BearingCondition(BearingType.Fixed));
            node.SetBearingCondition(Direction.Z, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.RotationX, new BearingCondition(BearingType.Fixed));
            node.SetBearingCondition(Direction.RotationY, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.RotationZ, new BearingCondition(BearingType.Free));
            allJoinNodes.Add(node);

            #endregion

            #region Узлы - по центру оси компасрана и скрепелок
            // One node per entry of elementPositions, named T1, T2 and so on in list order;
            // GetResultLoadsAtDowels later selects nodes by the "T" in these ids.
            for (int i = 0; i < elementPositions.Count; i++)
            {
                node = new Node("T" + (i + 1));
                node.AddTag("T" + (i + 1));
                node.X = elementPositions[i];
                node.Y = 0;
                // Only the first T node fixes X; with X free everywhere else, this one restraint
                // stops the whole chain from sliding along its axis.
                if (i == 0)
                {
                    node.SetBearingCondition(Direction.X, new BearingCondition(BearingType.Fixed));
                }
                else
                {
                    node.SetBearingCondition(Direction.X, new BearingCondition(BearingType.Free));
                }
                node.SetBearingCondition(Direction.Y, new BearingCondition(BearingType.Fixed));
                // Fixing Z makes each T node a vertical support whose reaction is what
                // GetResultLoadsAtDowels reads.
                node.SetBearingCondition(Direction.Z, new BearingCondition(BearingType.Fixed));
                node.SetBearingCondition(Direction.RotationX, new BearingCondition(BearingType.Fixed));
                node.SetBearingCondition(Direction.RotationY, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.RotationZ, new BearingCondition(BearingType.Free));
                allJoinNodes.Add(node);
            }
            #endregion

            #region Узлы - нагрузки от ходового состава

            // Each load kind is numbered separately, giving names such as PL-1, UL-1.-2.Wpt or
            // LL-2.-3.Wpt.
            int PointsCounter = 0;
            int UniformCounter = 0;
            int LineCounter = 0;

            foreach (var loadCombination in loadCombinations)
            {
                if (loadCombination is PointLoadCombination)
                {
                    PointsCounter++;
                    string loadName = "PL-" + PointsCounter;
                    double loadPoint = ((PointLoadCombination)loadCombination).KeyLoadPoint.Position;
                    // When a node already lies within 0.0001 of the load point, only the load name
                    // is added to it as a tag; otherwise a new node with free Z is created.
                    // Coincident points thus share one node.
                    if (!FindNodeAndAddTag(loadPoint, loadName, allJoinNodes))
                        allJoinNodes.Add(CreateNode(loadName, loadPoint));

                }
                if (loadCombination is UniformLoadCombination)
                {
                    UniformCounter++;
                    // A uniform load needs nodes at both of its ends so its span is bounded by
                    // real nodes.
                    string loadName = "UL-" + UniformCounter + ".-1.Wpt";
                    double loadPoint = ((UniformLoadCombination)loadCombination).FirstKeyLoadPoint.Position;
                    if (!FindNodeAndAddTag(loadPoint, loadName, allJoinNodes))
                        allJoinNodes.Add(CreateNode(loadName, loadPoint));
                    loadName = "UL-" + UniformCounter + ".-2.Wpt";
                    loadPoint = ((UniformLoadCombination)loadCombination).SecondKeyLoadPoint.Position;
                    if (!FindNodeAndAddTag(loadPoint, loadName, allJoinNodes))
                        allJoinNodes.Add(CreateNode(loadName, loadPoint));
                }
                if (loadCombination is LineLoadCombination)
                {
                    LineCounter++;
                    // A line load gets a node at every key point, so each linear piece between key
                    // points starts and ends on a node.
                    for (int i = 0; i < ((LineLoadCombination)loadCombination).KeyLoadPoints.Count; i++)
                    {
                        string loadName = "LL-" + LineCounter + ".-" + (i + 1) + ".Wpt";
                        double loadPoint = ((LineLoadCombination)loadCombination).KeyLoadPoints[i].Position;
                        if (!FindNodeAndAddTag(loadPoint, loadName, allJoinNodes))
                            allJoinNodes.Add(CreateNode(loadName, loadPoint));
                    }
                }
            }

            #endregion

            #region Generate SubNodes
            List<Node> nodes;
            // Ascending X order is needed both for subdividing neighbour gaps and for chaining
            // neighbours into bars.
            nodes = allJoinNodes.OrderBy(x => x.X).ToList();

            // Copy, so the loop below walks only the key nodes while the sub-nodes are appended to
            // this list.
            List<Node> nodesAllTrue = new List<Node>();            
            foreach(var nod in nodes)
                nodesAllTrue.Add(nod);

            for (int i = 0; i < nodes.Count - 1; i++)
            {
                // Sub-nodes lie strictly between nodes[i] and nodes[i + 1] and are named
                // IM-(i+1)-k; a zero-length gap produces none.
                List<Node> nodesTemp = GetNodesSubSegment(nodes[i], nodes[i + 1], "IM", i + 1);
                nodesAllTrue.AddRange(nodesTemp);                
            }
            
            // Re-sorting interleaves the appended sub-nodes between their key nodes, giving the
            // final left-to-right node order.
            nodesAllTrue = nodesAllTrue.OrderBy(x => x.X).ToList();
            #endregion

            #region Установка нагрузки на узлы

            foreach (var loadCombination in loadCombinations)
            {
                if (loadCombination is PointLoadCombination)
                {
                    foreach (var node1 in nodesAllTrue)
                    {
                        // Every node within 0.0001 of the load position receives the load. The
                        // minus sign makes loads act in negative Z, so a Value of 50 adds -50 to
                        // ForceZ.
                        if (Math.Abs(node1.X - ((PointLoadCombination)loadCombination).KeyLoadPoint.Position) < 0.0001)
                        {
                            node1.ForceZ += -((PointLoadCombination)loadCombination).KeyLoadPoint.Value;
                        }

                    }
                }
                if (loadCombination is UniformLoadCombination)
                {
                    List<Node> tempNodes = new List<Node>();

                    // Collects the nodes from the first to the second key position inclusive, with
                    // a 0.0001 tolerance at both ends. A node just below the second position is
                    // excluded by the middle test but picked up by the last one.
                    foreach (Node node1 in nodesAllTrue)
                    {
                        if (Math.Abs(node1.X - ((UniformLoadCombination)loadCombination).FirstKeyLoadPoint.Position) < 0.0001)
                        { tempNodes.Add(node1); }
                        else if (node1.X > ((UniformLoadCombination)loadCombination).FirstKeyLoadPoint.Position && node1.X < ((UniformLoadCombination)loadCombination).SecondKeyLoadPoint.Position && Math.Abs(node1.X - ((UniformLoadCombination)loadCombination).SecondKeyLoadPoint.Position) >= 0.0001)
                        { tempNodes.Add(node1); }
                        else if (Math.Abs(node1.X - ((UniformLoadCombination)loadCombination).SecondKeyLoadPoint.Position) < 0.0001)
                        { tempNodes.Add(node1); }
                    }

                    // Each collected node gets the load intensity times its tributary length. The
                    // intensity is taken from FirstKeyLoadPoint alone. Example: nodes at 0, 10 and
                    // 20 with intensity 2 give tributaries 5, 10 and 5 and forces -10, -20 and
                    // -10, totalling -40, which is 2 × 20.
                    for (int i = 0; i < tempNodes.Count; i++)
                    {
                        double R8 = CalculatePartAreaOfLinearLoad(i, tempNodes);
                        foreach (Node node1 in nodesAllTrue)
                        {
                            // Matching is by exact X; tempNodes entries come from nodesAllTrue
                            // itself, so each one matches at least its own node.
                            if (tempNodes[i].X == node1.X)
                            {
                                node1.ForceZ += -((UniformLoadCombination)loadCombination).FirstKeyLoadPoint.Value * R8;
                            }
                        }
                    }
                }
                if (loadCombination is LineLoadCombination)
                {
                    double LoadXFrom = 0;
                    double LoadXTo = 0;
                    // Each pair of consecutive key points is handled as one linear piece. A node
                    // at an inner key point belongs to two pieces and gets a half-tributary share
                    // from each.
                    for (int j = 0; j < ((LineLoadCombination)loadCombination).KeyLoadPoints.Count - 1; j++)
                    {
                        List<Node> tempNodes = new List<Node>();
                        LoadXFrom = ((LineLoadCombination)loadCombination).KeyLoadPoints[j].Position;
                        LoadXTo = ((LineLoadCombination)loadCombination).KeyLoadPoints[j + 1].Position;


                        foreach (Node node1 in nodesAllTrue)
                        {
                            if (Math.Abs(node1.X - LoadXFrom) < 0.0001)
                            { tempNodes.Add(node1); }
                            else if (node1.X > LoadXFrom && node1.X < LoadXTo && Math.Abs(node1.X - LoadXTo) >= 0.0001)
                            { tempNodes.Add(node1); }
                            else if (Math.Abs(node1.X - LoadXTo) < 0.0001)
                            { tempNodes.Add(node1); }
                        }

                        double alfa = ((LineLoadCombination)loadCombination).KeyLoadPoints[j].Value;
                        // Slope of the intensity over this piece, so the intensity at x is alfa +
                        // beta × (x − LoadXFrom). Example: values 2 at 0 and 6 at 20 give beta =
                        // 0.2 and an intensity of 4 at x = 10.
                        double beta = (((LineLoadCombination)loadCombination).KeyLoadPoints[j + 1].Value - alfa) / (LoadXTo - LoadXFrom);
                        double teta = alfa;

                        for (int i = 0; i < tempNodes.Count; i++)
                        {
                            double R8 = CalculatePartAreaOfLinearLoad(i, tempNodes);
                            foreach (Node node1 in nodesAllTrue)
                            {
                                if (tempNodes[i].X == node1.X)
                                {
                                    // Intensity at the node times its tributary length. With nodes
                                    // 0, 10 and 20 and the example above: 2 × 5 = 10, 4 × 10 = 40
                                    // and 6 × 5 = 30, totalling 80. That equals the trapezoid area
                                    // (2 + 6) / 2 × 20.
                                    node1.ForceZ += -(teta + beta * (tempNodes[i].X - LoadXFrom)) * R8;
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            #region Add nodes to structure

            // Nodes are added in ascending X order; GetResultLoadsAtDowels later uses these
            // positions as indices.
            foreach (var nod in nodesAllTrue)
                nelinModel.AddNode(nod);
            #endregion

            #region Элементы

            // n sorted nodes give n − 1 bars, named "1" to "n − 1", each joining two neighbours.
            for (int i = 0; i < nodesAllTrue.Count - 1; i++)
            {
                Element element = new Element((i + 1).ToString(),
                nodesAllTrue[i], nodesAllTrue[i + 1]);

                element.ElementType = ElementType.Bar;
                element.ConstructingHistoryActive = true;
                element.CrossSection = nelinModel.GetCrossSection(0);
                element.Material = nelinModel.GetMaterial(0);
                element.Ryz = 1;
                // Every joint condition at both ends is fixed, so neighbouring bars are rigidly
                // connected and the chain acts as one continuous beam.
                element.SetStartJointCondition(Direction.X, JointCondition.Fixed);
                element.SetStartJointCondition(Direction.Y, JointCondition.Fixed);
                element.SetStartJointCondition(Direction.Z, JointCondition.Fixed);
                element.SetStartJointCondition(Direction.RotationX, JointCondition.Fixed);
                element.SetStartJointCondition(Direction.RotationY, JointCondition.Fixed);
                element.SetStartJointCondition(Direction.RotationZ, JointCondition.Fixed);
                element.SetEndJointCondition(Direction.X, JointCondition.Fixed);
                element.SetEndJointCondition(Direction.Y, JointCondition.Fixed);
                element.SetEndJointCondition(Direction.Z, JointCondition.Fixed);
                element.SetEndJointCondition(Direction.RotationX, JointCondition.Fixed);
                element.SetEndJointCondition(Direction.RotationY, JointCondition.Fixed);
                element.SetEndJointCondition(Direction.RotationZ, JointCondition.Fixed);

                nelinModel.AddElement(element);
            }

            #endregion
            // Kept so GetResultLoadsAtDowels can map result indices back to node ids.
            this.nelinModel = nelinModel;
            return this.nelinModel;
        }

        public NelinModel CreateNelinModelForPositions(List<double> elementPositions)
        {
            // The minimum gap computed by CalculationService from the positions becomes the
            // argument a, which caps the section width in CreateCrossSectionRect.
            nelinModel = CreateNelinModel(elementPositions, this.loadCombinations, TotalConcreteCrossSectionHeight, RevealCrossSectionHeight, CalculationService.MinimumGap(elementPositions), ConcreteElasticityModulus, ConcretePoissonNumber, this.JointStartPosition, this.JointEndPosition);
            return nelinModel;
        }




        private CrossSection CreateCrossSectionRect(string sectionName, double h_1, double h_2, double a)
        {
            CrossSection newSection = new CrossSection(sectionName);
            // Rectangle with side as1, the smaller height, and side as2, the lesser of 1.5 × as1
            // and a / 2. Example: h_1 = 30, h_2 = 20 and a = 50 give as1 = 20 and as2 = min(30,
            // 25) = 25. Area is 500, MomentOfInertiaZ = 25 × 8000 / 12 ≈ 16666.7, MomentOfInertiaY
            // = 20 × 15625 / 12 ≈ 26041.7, and TorsionalConstant = 500 × 1025 / 12 ≈ 42708.3.
            double as1 = Math.Min(h_1, h_2);
            double as2 = Math.Min(1.5 * as1, (a / 2));            

            newSection.Area = as1 * as2;
            newSection.MomentOfInertiaZ = as2 * (Math.Pow(as1, 3) / 12);
            newSection.MomentOfInertiaY = as1 * (Math.Pow(as2, 3) / 12);
            newSection.TorsionalConstant = as1 * as2 * (Math.Pow(as1, 2) + Math.Pow(as2, 2)) / 12;

            return newSection;
        }
        private torronia.Nelin.Intf.Material CreateMaterialConcrete(string materialName, double eModulus, double poissonNumber)
        {
            // Only the linear elastic modulus and Poisson's ratio are set on the material.
            torronia.Nelin.Intf.Material newMaterial = new torronia.Nelin.Intf.Material(materialName);
            newMaterial.ModElasticityLinear = eModulus;
            newMaterial.PoissonsRatio = poissonNumber;
            return newMaterial;
        }
        /// <summary>
        /// Collects end nodes and dowel-section boundary nodes, all with every direction free, into
        /// the allJoinNodes field through RememberNodeInCollection.
        /// </summary>
        private NelinModel CreateNelinModelForJoints(ExpansionJointSection section, ConcreteClass concreteClass)
        {
            Node node;

            /* Конечные точки узла */
            node = new Node("S");
            node.AddTag("S");
            node.X = 0;
            node.Y = 0;
            node.SetBearingCondition(Direction.X, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.Y, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.Z, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.RotationX, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.RotationY, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.RotationZ, new BearingCondition(BearingType.Free));
            RememberNodeInCollection(node);

            node = new Node("E");
            node.AddTag("E");
            node.X = section.Length;
            node.Y = 0;
            node.SetBearingCondition(Direction.X, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.Y, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.Z, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.RotationX, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.RotationY, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.RotationZ, new BearingCondition(BearingType.Free));
            RememberNodeInCollection(node);
            
            /* Узлы - по центру оси компасрана и скрепелок */
            int secCounter = 0;
            // Each dowel section adds nodes at its From and To positions with tag Sec-n. Ids come
            // out as S--1--S and S--1--E, because "S-" is placed before a format that already adds
            // dashes.
            foreach (var dowelConnector in section.DowelConnection.Sections)
            {
                secCounter++;
                node = new Node(string.Format("{0}-{1}-{2}", "S-", secCounter, "-S"));
                node.AddTag(string.Format("{0}-{1}", "Sec", secCounter));
                node.X = dowelConnector.From;
                node.Y = 0;
                node.SetBearingCondition(Direction.X, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.Y, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.Z, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.RotationX, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.RotationY, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.RotationZ, new BearingCondition(BearingType.Free));
                RememberNodeInCollection(node);

                node = new Node(string.Format("{0}-{1}-{2}", "S-", secCounter, "-E"));
                node.AddTag(string.Format("{0}-{1}", "Sec", secCounter));
                node.X = dowelConnector.To;
                node.Y = 0;
                node.SetBearingCondition(Direction.X, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.Y, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.Z, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.RotationX, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.RotationY, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.RotationZ, new BearingCondition(BearingType.Free));
                RememberNodeInCollection(node);
            }
            return new NelinModel();
        }
        /// <summary>
        /// Добавляет в (List<Node> allJoinNodes) узел node если таких узлов в списке не существует
        /// </summary>
        private void RememberNodeInCollection(Node node)
        {
            bool isExist = false;
            // Nodes match when both X and Y lie within 0.0001. The first match absorbs the new
            // node's tags and the new node itself is not stored, so the earliest node at a
            // position keeps its id.
            foreach (var nod in allJoinNodes)
            {
                if (Math.Abs(nod.X - node.X) < 0.0001 && Math.Abs(nod.Y - node.Y) < 0.0001)
                {
                    isExist = true;
                    foreach (string tag in node.GetTags())
                        nod.AddTag(tag);
                    break;
                }
            }

            if (!isExist)
            {
                allJoinNodes.Add(node);
            }                
        }

        private bool FindNodeAndAddTag(double Position, string tag, List<Node> nodes)
        {
            bool isFound = false;
            for (int i = 0; i < nodes.Count; i++)
            {
                // Open window of ±0.0001 around each node's X, with only the first match tagged.
                // Example: a position of 5.00005 tags a node at 5.
                if (Position > nodes[i].X - 0.0001&& Position < nodes[i].X + 0.0001)
                {
                    nodes[i].AddTag(tag);
                    isFound = true;
                    break;
                }
            }
            return isFound;
        }

        private Node CreateNode(string loadName, double LoadPosition)
        {
            Node node = new Node(loadName);

            node.AddTag(loadName);
            node.X = LoadPosition;
            node.Y = 0;
            node.SetBearingCondition(Direction.X, new BearingCondition(BearingType.Free));
            // Same restraints as the S and E end nodes: Y and RotationX are fixed, and Z is free
            // so the load is not taken directly by a support.
            node.SetBearingCondition(Direction.Y, new BearingCondition(BearingType.Fixed));
            node.SetBearingCondition(Direction.Z, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.RotationX, new BearingCondition(BearingType.Fixed));
            node.SetBearingCondition(Direction.RotationY, new BearingCondition(BearingType.Free));
            node.SetBearingCondition(Direction.RotationZ, new BearingCondition(BearingType.Free));

            return node;
        }

        private List<Node> GetNodesSubSegment(Node StartP, Node EndP, string tag, int segmentnumber)
        {
            List<Node> nodes = new List<Node>();
            double segmentLen = EndP.X - StartP.X;
            // Example: a gap of 45 with a limit of 20 gives Ceiling(2.25) = 3 pieces of 15, so
            // interior nodes are placed at +15 and +30. The loop starts at 1 and stops before the
            // count, so the gap's end nodes are never duplicated.
            int subSegmentsCount = (int)(Math.Ceiling(segmentLen / MaxSubSegmentLength));
            double subSegLength = segmentLen / subSegmentsCount;

            for (int i = 1; i < subSegmentsCount; i++)
            {
                Node node = new Node(string.Format("{0}-{1}-{2}",tag, segmentnumber, i));

                // Sub-nodes get no tags and have free Z, so they carry loads but do not act as
                // supports.
                node.X = StartP.X + i * subSegLength;
                node.Y = 0;
                node.SetBearingCondition(Direction.X, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.Y, new BearingCondition(BearingType.Fixed));
                node.SetBearingCondition(Direction.Z, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.RotationX, new BearingCondition(BearingType.Fixed));
                node.SetBearingCondition(Direction.RotationY, new BearingCondition(BearingType.Free));
                node.SetBearingCondition(Direction.RotationZ, new BearingCondition(BearingType.Free));
                nodes.Add(node);
            }
            return nodes;
        }



        private double CalculatePartAreaOfLinearLoad(int i, List<Node> nodesAllTrue)
        {
            // Tributary length is half of each adjacent gap; the first and last nodes each get
            // half of their single gap. Example: nodes at 0, 10 and 25 give 5, 12.5 and 7.5.
            double tempR8 = 0;
            if (i == 0)
            { tempR8 = (nodesAllTrue[i + 1].X - nodesAllTrue[i].X) / 2; }
            if (i == nodesAllTrue.Count - 1)
            { tempR8 = (nodesAllTrue[i].X - nodesAllTrue[i - 1].X) / 2; }
            if (i != 0 && i != nodesAllTrue.Count - 1)
            { tempR8 = (nodesAllTrue[i + 1].X - nodesAllTrue[i].X) / 2 + (nodesAllTrue[i].X - nodesAllTrue[i - 1].X) / 2; }
            return tempR8;
        }
        /// <summary>
        /// Возвращает силы Fz в узлах модели, идентификатор которых содержит "T" (узлы дюбелей).
        /// </summary>
        public List<double> GetResultLoadsAtDowels(NelinResult nelinResult)
        {
            // Picks nodes whose id contains an uppercase "T". Load nodes end in lowercase "Wpt"
            // and sub-nodes use "IM", so neither matches. A load merged into a T node still
            // counts, because merging adds a tag but keeps the id.
            List<double> ForcesAtDowels = new List<double>();
            for (int i = 0; i < this.nelinModel.NodeCount; i++)
            {
                // GetNode(i) and GetNodeResult(i) are assumed to share indexing, so the forces
                // come out in the ascending X order in which nodes were added.
                if (this.nelinModel.GetNode(i).Id.Contains("T"))
                    ForcesAtDowels.Add(nelinResult.GetNodeResult(i).ForceZ);
            }
            return ForcesAtDowels;
        }

    }
}
