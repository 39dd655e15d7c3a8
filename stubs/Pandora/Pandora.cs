// Stand-in for the Pandora activity-panel plug-in (com.tencent.pandora): the namespaces the game imports; no panel is ever shown.
namespace com.tencent.pandora
{
}

namespace com.tencent.pandora.tools
{
}
