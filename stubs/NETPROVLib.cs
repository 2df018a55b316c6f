// Stand-in for NETPROVLib, the COM interop of Windows XP SP2's Wireless Provisioning Services
// (netprov.dll), which no registry serves; nothing in the project calls into it.
namespace NETPROVLib { }
