// Stand-in for the jmail namespace (Dimac w3 JMail COM interop): the code only imports it
// (`using jmail;`) and uses none of its members, so an empty namespace is enough.
namespace jmail
{
}
