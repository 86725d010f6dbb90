/*
 * Empty class carrying no data; only its type tells it apart.
 */
namespace MenuMakerDesktop.Messages;

public class RequestReviewMessage
{
}
