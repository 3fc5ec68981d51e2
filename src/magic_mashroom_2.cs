/// <summary>
/// The encryption service UserInformationManager keeps for its network requests. It is only
/// created; the requests themselves are encrypted by Aes.
/// </summary>
public class magic_mashroom_2
{
}
