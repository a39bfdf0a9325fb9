// 가져오기만 하고 비어 있는 네임스페이스
namespace GAMMgr
{
}

namespace TagPlus
{
}

namespace TagPlus.Page
{
}

namespace TagPlus.Control
{
}
