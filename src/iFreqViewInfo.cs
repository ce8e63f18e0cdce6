namespace XInterface
{
}
