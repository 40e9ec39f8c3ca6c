/* Stand-in for bckey32.dll, the maker's licence key library: it knows no key, so every check
 * refuses. The validation calls answer -5 (the key's verification failed), the feature and lot
 * queries answer 0 (not granted) and the activation checks answer false. */
#define REFUSED (-5)

int bckey_ValKey_A(unsigned int algo, const char *key) { return REFUSED; }
int bckey_GetNumLicenses_A(unsigned int algo, const char *key) { return REFUSED; }
int bckey_GetAlgoId_A(void) { return REFUSED; }
int bckey_Supports_Feat_A(unsigned int algo, unsigned int feat, const char *key) { return 0; }
int bckey_Rsrv_bAdvancedTracking_A(unsigned int rsrv) { return 0; }
int bckey_Rsrv_bInternet_A(unsigned int rsrv) { return 0; }
int bckey_Lot_bMobility_A(unsigned int lot) { return 0; }
int bckey_Lot_nUPG_Product_A(unsigned int lot) { return 0; }
int bckey_ValidateKey_A(unsigned int algo, const char *key, unsigned int *rsrv, unsigned int *lot, unsigned int *lic, unsigned int *serno) { return REFUSED; }
int bckey_Rsrv_bNonWin_A(unsigned int rsrv) { return 0; }
int bckey_Rsrv_bCOMM_A(unsigned int rsrv) { return 0; }
int bckey_Rsrv_b2D_A(unsigned int rsrv) { return 0; }
int bckey_GetForcedActivationKey(char *key) { return REFUSED; }
int bckey_IsValidActivationKey(const char *key, const char *activation) { return 0; }
int bckey_IsKeyActivated(unsigned int algo, const char *key) { return 0; }
