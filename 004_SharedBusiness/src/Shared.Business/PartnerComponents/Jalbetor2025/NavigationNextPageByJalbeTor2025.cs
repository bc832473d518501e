using Shared.Business.PartnerComponents.WeldeMex;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.Jalbetor2025
{
    /// <summary>
    /// JalbeTor 2025 전용 NavigationNextPage 클래스
    /// JalbeTor 2023 앱의 NavigationNextPage를 상속받아 2025년 업데이트를 적용
    /// </summary>
    public class NavigationNextPageByJalbeTor2025 : NavigationNextPageByWeldeMex
    {
        /// <summary>
        /// JalbeTor 2025 전용 예약 화면 NextFragment 생성
        /// </summary>
        /// <param name="pageViewModel">페이지 뷰모델</param>
        /// <returns>JalbeTor 2025 전용 NextFragment</returns>
        public override Components.Home.Main.NextFragment GetBookNextFragment(Components.Home.Main.IPageViewModel pageViewModel)
        {
            return new Book.NextFragmentJalbeTor2025(pageViewModel);
        }

        /// <summary>
        /// Dashboard Tab View 반환 (JalbeTor 2025 버전)
        /// </summary>
        /// <returns>Dashboard를 감싸는 Layout</returns>
        public override Layout<View> GetDashboardTabView()
        {
            //  기존 WeldeMex 스타일의 DashboardTabView에, 
            //  JalbeTor2025 의 DashboardTabViewModel(기능: 예약 화면 이동시 to Address 선택이 되어 있지 않으면 To Address 선택 팝업 노출)를 붙여서 쓴다.
            return new WeldeMex.Dashboard.DashboardTabViewJalbeTor(new Jalbetor2025.Dashboard.DashboardTabViewJalbeTor2025ViewModel());
        }
    }
}
