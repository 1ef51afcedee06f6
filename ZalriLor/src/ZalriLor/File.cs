namespace ZalriLor
{
}
