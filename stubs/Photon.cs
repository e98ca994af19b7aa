// Stand-in for Photon networking: only its namespace, since nothing in it is called.
namespace Photon { }
