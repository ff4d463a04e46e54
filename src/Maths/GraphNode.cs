using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Sytevo.CommonLib.Maths
{
    /// <summary>
    /// Node of a tree built from a flat list linked by parentId.
    /// </summary>
    public class GraphNode
    {
        [Description("Nhãn hiển thị")]
        public string title { get; set; }

        [Description("Id của thuộc tính. Nếu là schema gốc thì id=null")]
        public string id { get; set; }


        [Description("Thứ tự trong cùng cấp - cùng cha")]
        public int priority { get; set; }

        public string parentId { get; set; }

        protected List<GraphNode> _children;
        public List<GraphNode> children{
            get
            {
                if (_children == null)
                    _children = new List<GraphNode>();
                return _children;
            }
            set => _children = value;
        }

        /// <summary>
        /// Roots are nodes with an empty parentId. Nodes in data are changed in place. On any
        /// exception, the flat input list is returned.
        /// </summary>
        public static List<GraphNode> parse(List<GraphNode> data)
        {
            try
            {
                var root = data.Where(d => d.parentId.IsNullOrEmpty()).ToList();

                foreach (var current in root)
                {
                   
                    AddChildren(current, data);

                }
                return root;
            }
            catch (Exception ex)
            {


            }
            return data;
        }
        public static void AddChildren(GraphNode current, List<GraphNode> data)
        {
            // OrderBy is stable, so the second sort orders by priority and keeps title order
            // within equal priorities.
            // A node with an empty parentId is a root, never a child, so a root whose id is null
            // is not its own child.
            var children = data.Where(d => !d.parentId.IsNullOrEmpty() && d.parentId == current.id).OrderBy(d => d.title).OrderBy(d => d.priority).ToList();
            // Replaces any children list the node already had.
            current.children = children;
            foreach (var child in children)
            {

                AddChildren(child, data);
            }
        }


    }
}
