/*
 * Holds an integer x and y coordinate pair; both default to 0 and are stored without checks.
 */
namespace Models.DtoModels.SanQingNiaoAIDto
{
    public class PlanePositionDto
    {
        private int _x;
        private int _y;
        public int x 
        {
            get { return _x;}
            set { _x = value;}
        }
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
    }
}
