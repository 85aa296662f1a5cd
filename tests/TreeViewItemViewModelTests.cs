using ResourceTimePlanner.Model;
using Xunit;

namespace ResourceTimePlanner.Tests
{
    public class TreeViewItemViewModelTests
    {
        private class CItem : TreeViewItemViewModel
        {
            public int LoadCount;

            public CItem(TreeViewItemViewModel parent) : base(parent, true) { }

            protected override void LoadChildren()
            {
                LoadCount++;
                Children.Add(new CItem(this));
            }
        }

        [Fact]
        public void LazyItemLoadsItsChildrenOnceOnFirstExpansion()
        {
            CItem item = new CItem(null);

            Assert.True(item.HasDummyChild);
            Assert.Equal(0, item.LoadCount);

            item.IsExpanded = true;
            item.IsExpanded = false;
            item.IsExpanded = true;

            Assert.Equal(1, item.LoadCount);
            Assert.False(item.HasDummyChild);
            Assert.IsType<CItem>(Assert.Single(item.Children));
        }

        [Fact]
        public void ExpandingAChildExpandsItsParents()
        {
            CItem root = new CItem(null);
            root.IsExpanded = true;
            root.IsExpanded = false;
            CItem child = (CItem)root.Children[0];

            child.IsExpanded = true;

            Assert.True(root.IsExpanded);
            Assert.Equal(1, child.LoadCount);
        }
    }
}
