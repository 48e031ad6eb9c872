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
   "[VELBEREX] "+ // A
   "[VELBEREX] Hint: "+ // a
   "."+ // Bc
   "] No active document"+ // bu
   "[VELBEREX] Hint: open or create a document, then run "+ // bV
   "] Unhandled error: "+ // bv
   "#FFFFFF"+ // Bu
   "#000000"+ // BV
   "#00FFFF"+ // bI
   "IconPainter.Paint"+ // bh
   "IconButton.OnPaint"+ // bi
   "Documents"+ // bX
   "VELBEREX"+ // bx
   "Config"+ // FS
   "C:\\VELBEREX\\Config"+ // Fr
   "#"+ // FU
   "\r\n"+ // FZ
   "Arial"+ // eN
   ""+ // EN
   "All"+ // cJ
   "#F0F0F0"+ // HW
   "0-FENSABEX-ERROR"+ // Hw
   "可能是載入環境/Rhino unavailable，先在 Log 按鈕看 RhinoCommon traceback"+ // Hv
   "未選取任何物件"+ // Hy
   "請確認物件與圖層狀態後再試一次"+ // hB
   "Confirm"+ // hI
   "Cancel"+ // hi
   "FENSABEX_INVISIBLE_Dialog"+ // hL
   "GetOffsetLocation"+ // hl
   "部分顯示"+ // hn
   "選顯示模式（1=部分顯示 2=全部顯示）"+ // hQ
   "已取消"+ // hq
   "不認識的選項 "+ // hR
   "FENSABEX_MAKE_INVISIBLE"+ // hr
   "請框選要隱藏的物件"+ // hS
   "已取消"+ // hs
   "選取物件為空"+ // hT
   " 個物件已隱藏"+ // ht
   "MakeInvisible"+ // hU
   "FENSABEX_VISIBLE_PARTIAL"+ // hu
   "此檔案沒有任何隱藏物件"+ // hV
   " 個隱藏物件已帶出並選取"+ // hv
   "請點選要顯示的物件，按 ESC 取消"+ // hW
   "請選要顯示的物件"+ // hw
   "已取消"+ // hX
   "選取物件為空"+ // hx
   " 個物件已顯示"+ // hY
   "VisiblePartial"+ // hy
   "FENSABEX_VISIBLE_ALL"+ // hZ
   "即將顯示 "+ // hz
   " 個隱藏物件，選 Confirm 確認或按 ESC 取消"+ // IA
   "已取消"+ // Ia
   "VisibleAll"+ // IB
   "FENSABEX 隱藏工具"+ // Ib
   "選取隱藏"+ // IC
   "顯示隱藏"+ // Ic
   "顯示模式"+ // ID
   "選取隱藏"+ // Id
   "顯示隱藏"+ // IE
   "FENSABEX_INVISIBLE"+ // Ie
   "FENSABEX_VISIBLE"+ // IF
   "FENSABEX_WPP"+ // Jd
   "# MAKE colour, 0-255 each\r\n"+ // KA
   "Execute"+ // lb
   "#FF0000"+ // ld
   "FENSABEX_WPP_CFG.TXT"+ // lE
   "GetCfgPath"+ // le
   "MAKE_R"+ // lF
   "MAKE_G"+ // lf
   "MAKE_B"+ // lG
   "LoadMakeColor"+ // lg
   "Using white."+ // lH
   "# FENSABEX_WPP Config\r\n"+ // lh
   "MAKE_R="+ // lI
   "MAKE_G="+ // li
   "MAKE_B="+ // lJ
   "SaveMakeColor"+ // lj
   "Check that the config folder can be written."+ // lK
   "StrokeText"+ // lk
   "WPP"+ // lL
   "FRONT"+ // ll
   "#FFFFFF"+ // lM
   "MAKE"+ // lm
   "DEL"+ // lN
   "FRONT"+ // ln
   "MAKE"+ // lO
   "Color..."+ // lo
   "DrawColorSwatch"+ // lP
   "OnColorTriggerClicked"+ // lp
   "No active document."+ // lQ
   "Open or create a document, then run FENSABEX_WPP again."+ // lq
   "Run FENSABEX_WPP again."+ // lR
   "Select closed planar curves to mask"+ // lr
   "FENSABEX_WPP_MAKE"+ // lS
   "1"+ // ls
   "Execute_Make"+ // lT
   "Pick closed planar curves only."+ // lt
   "Select WPP masks to delete"+ // lU
   "FENSABEX_WPP_DEL"+ // lu
   "Execute_Del"+ // lV
   "Pick WPP masks only."+ // lv
   "Select objects to bring in front of the WPP masks"+ // lW
   "FENSABEX_WPP_FRONT"+ // lw
   "Execute_Front"+ // lX
   "Pick the objects again."+ // lx
   "GetMaxDisplayOrder"+ // lY
   "Solid"+ // ly
   "FindHatchPatternIndex"+ // lZ
   "Run FENSABEX_WPP again."+ // lz
   "Run FENSABEX_WPP_MAKE again."+ // MA
   "Run FENSABEX_WPP_DEL again."+ // Ma
   "Run FENSABEX_WPP_FRONT again."+ // MB
   "");
 }
}}
