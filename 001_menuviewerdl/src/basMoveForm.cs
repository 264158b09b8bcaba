using System.Windows.Forms;

namespace menuviewer_dl
{
    static class basMoveForm
    {
        // サンプルのスケール
        private const float STD_RATIO_X = 2f;
        private const float STD_RATIO_Y = 2.8f;
    }
}
