namespace ql {
internal partial class sc {
 static sc() {
  aoj=new string[1734];
  aoi=System.Text.Encoding.UTF8.GetBytes(
   "[VELBEREX] ["+ // B
   "] "+ // b
   "취소"+ // n
   "No active document."+ // r
   "OK"+ // bM
   "FENSABEX_ALL"+ // mX
   "모든 레이어의 잠금을 해제했습니다."+ // mx
   "[FENSABEX_ALL] "+ // mY
   "FENSABEX_SLA"+ // NA
   "FENSABEX_OLA"+ // Nb
   "FENSABEX_OFF"+ // Nc
   "FENSABEX_LEO"+ // NE
   "FENSABEX_ON"+ // NF
   "FENSABEX_LLA"+ // Ng
   "FENSABEX_ULA"+ // NI
   "현재 레이어 외 레이어의 표시를 반전했습니다."+ // Nu
   "[FENSABEX_LEO] "+ // NV
   "레이어를 잠갔습니다: "+ // Nv
   "개 객체"+ // NW
   "잠글 레이어의 객체 선택 (Enter/Esc=종료)"+ // Nw
   "선택한 객체를 읽을 수 없습니다."+ // NX
   "다시 시도하세요."+ // Nx
   "FENSABEX_LLA.LockLayerByObject"+ // NY
   "잘못된 레이어 인덱스: "+ // Ny
   "현재 레이어는 잠글 수 없어 건너뜁니다."+ // NZ
   "레이어 잠금: "+ // Nz
   "[FENSABEX_LLA] "+ // nA
   "[FENSABEX_LLA] "+ // na
   "레이어를 숨겼습니다: "+ // of
   "숨길 레이어의 객체 선택 (Enter/Esc=종료)"+ // oG
   "FENSABEX_OFF.HideLayer"+ // og
   "현재 레이어는 숨길 수 없어 건너뜁니다."+ // oH
   "레이어 숨김: "+ // oh
   "[FENSABEX_OFF] "+ // oI
   "[FENSABEX_OFF] "+ // oi
   "레이어만 표시했습니다: "+ // oJ
   "레이어만 남길 객체 선택"+ // oj
   "선택한 객체를 읽을 수 없습니다."+ // oK
   "FENSABEX_OLA.SetOnlyThisLayer"+ // ok
   "현재 레이어: "+ // oL
   "[FENSABEX_OLA] "+ // ol
   "[FENSABEX_OLA] "+ // oM
   "모든 레이어를 표시했습니다."+ // om
   "[FENSABEX_ON] "+ // oN
   "현재 레이어로 지정했습니다: "+ // on
   "현재 레이어로 지정할 객체 선택"+ // oO
   "FENSABEX_SLA.SetCurrentOnlyLayer"+ // oo
   "현재 레이어: "+ // oP
   "[FENSABEX_SLA] "+ // op
   "[FENSABEX_SLA] "+ // oQ
   "잠긴 레이어가 없습니다."+ // oq
   "잠긴 레이어 해제"+ // oR
   "다시 시도하세요."+ // oS
   "[FENSABEX_ULA] "+ // os
   "[FENSABEX_ULA] "+ // oT
   "선택한 레이어의 잠금을 해제했습니다."+ // qh
   "FENSABEX_ULA.Confirm"+ // qI
   "FENSABEX_ULA.Cancel"+ // qi
   "");
 }
}}
