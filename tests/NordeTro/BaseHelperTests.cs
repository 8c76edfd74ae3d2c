using System.Collections.Generic;
using global::NordeTro.ViewModels;
using Xunit;

namespace Enterprise.Tests.NordeTro
{
    public class BaseHelperTests
    {
        [Fact]
        public void ListmMrge_AppendsToTheFirstList_AndReturnsTheItemsOnce()
        {
            List<int> first = new List<int> { 1, 2 };
            Assert.Equal(new[] { 1, 2, 3 }, BaseHelper.ListmMrge(first, new List<int> { 2, 3 }));
            Assert.Equal(new[] { 1, 2, 2, 3 }, first);
        }

        [Fact]
        public void ToObservableCollection_OfNothing_IsEmpty()
        {
            Assert.Empty(BaseHelper.ToObservableCollection<int>(null));
        }
    }
}
