/*
 * Tree model for the report configurator: an abstract node with name, image, expansion, drag state
 * and children, plus subclasses for headers, entities, cubes, members, algorithms, ranking
 * functions and blocks. Accept walks the tree for a visitor, and child lists come from
 * PortabilityFactory, so a factory must be registered before Children is first read.
 */
using System;
using System.Collections.ObjectModel;

namespace BoardSilverlightSharedStructures
{
    public abstract class ReportConfiguratorItem : TreeAccordionItem<ReportConfiguratorItem>
    {
        private Collection<ReportConfiguratorItem> _children;
        public override string ToString()
        {
            return Name;
        }

        public string ImagePath { get;  set; }
        /// <summary>
        /// Defaults to true for every node type that does not override the property.
        /// </summary>
        private bool _isDragDropEnabled=true;
        public virtual bool IsDragDropEnabled {
            get
            {
                return _isDragDropEnabled;
            }
            set
            {
                _isDragDropEnabled = value;
            }
        }
        public Collection<ReportConfiguratorItem> Children
        {
            // Created lazily on first read, so reading Children on a leaf allocates an empty list;
            // with no factory registered this read throws.
            get { return _children ?? (_children = PortabilityFactory.Current.CreateList<ReportConfiguratorItem>()); }
            set { _children = value; }
        }
        public bool IsExpanded{ get;  set; }
        public string Name{ get;  set; }
        public Guid CrawlerId {get;set;}
        public Guid DragSource { get; set; }
        public Guid DragTarget { get; set; }
        public bool IsDragMove { get; set; }
        public bool IsVisited { get; set; }
        /// <summary>
        /// Pre-order, depth-first: the node is visited before its children, recursively, in
        /// Children order.
        /// </summary>
        public void Accept(IReportConfiguratorItemVisitor visitor)
        {
            visitor.Visit(this);
            foreach (ReportConfiguratorItem item in Children)
            {
                item.Accept(visitor);
            }
        }
        protected ReportConfiguratorItem() { }
    }
    public class TopHeaderReportConfiguratorItem : ReportConfiguratorItem 
    {
        /// <summary>
        /// Headers override only the getter, so the inherited setter still stores a value but the
        /// property always reads false.
        /// </summary>
        public override bool IsDragDropEnabled
        {
            get
            {
                return false;
            }
        }
     }
    public class SubHeaderReportConfiguratorItem : ReportConfiguratorItem
    {   
        public override bool IsDragDropEnabled
        {
            get
            {
                return false;
            }
        }
    }
    public class EntityReportConfiguratorItem : ReportConfiguratorItem
    {
        public string DbName { get;  set; }
        public int Idx { get;  set; }
    }
    public class CubeReportConfiguratorItem : ReportConfiguratorItem
    {
        public string DbName { get;  set; }
        public int Idx { get;  set; }
    }
    public class EntityMemberReportConfiguratorItem : ReportConfiguratorItem
    {
        public string DbName {get;set;}
        public int EntityIdx { get; set; }
        public int MemberIdx { get; set; }
        public bool EnabledDropOnEntityTargets { get; set; }
    }
    public class AlgorithmReportConfiguratorItem : ReportConfiguratorItem
    {
        public string Algorithm { get; set; }        
    }
    public class RankingFunctionReportConfiguratorItem : ReportConfiguratorItem
    {
        public int Function { get; set; }
    }
    public class BlockReportConfiguratorItem : ReportConfiguratorItem
    {
        public string DbName { get; set; }
        public object Block { get; set; }
    }
}
