namespace ZalriLor.Col
{
}
