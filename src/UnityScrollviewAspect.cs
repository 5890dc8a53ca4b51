/*
 * Wraps a Unity uGUI ScrollRect as a designer control. UnityScrollview exposes the ScrollRect's
 * scrollbar visibility and per-axis scrolling flags as inspector properties. The factory builds or
 * adopts a scroll-view GameObject hierarchy and mounts each part through other keyed factories,
 * storing the results in the UnityScrollview fields. The info class publishes a type string
 * matching the factory key. The skin suite later reads those same fields to register child skins,
 * so it depends on Mount having filled them.
 */
using Common;
using Common._3dpControl;
using System;
using System.ComponentModel;
using UICommon._3dpControl;
using UICommon.Global;
using UnityEngine;
using UICommon.Inspector;
using UnityEngine.UI;
using OwnBuilt.UI;
using Autofac;
using Tomato.Exceptions;

namespace UnityScrollview
{
    [UICommon.Serialize.DefaultValueClass]
    public class UnityScrollview : Control
    {
        /// <summary>
        /// Set by UnityScrollviewFactory.Mount: the background wraps the scroll view's root object
        /// itself, and the viewport wraps its "Viewport" child.
        /// </summary>
        public UnityImage.UnityImage BackGroundImageControl;
        public UnityImage.UnityImage ViewPortImageControl;
        /// <summary>
        /// Wraps "Viewport/Content", which Mount gives an Image first if it has none, so it can be
        /// held as an image control.
        /// </summary>
        public UnityImage.UnityImage ContentImageControl;

        /// <summary>
        /// Taken from children named "Scrollbar Horizontal" and "Scrollbar Vertical"; when a child
        /// is missing, Mount hands null to the scrollbar factory.
        /// </summary>
        public UnityScrollbar.UnityScrollBar HorScrollBarControl;
        public UnityScrollbar.UnityScrollBar VerScrollBarControl;
        /// <summary>
        /// Looked up on the same GameObject in OnAwake; every property below reads and writes it
        /// directly, so none of them works before OnAwake has run.
        /// </summary>
        private ScrollRect _scrollRect;
        #region 可见性设置
        [InspectorLabel("当前横向可见设置")]
        [DefaultValue(ScrollRect.ScrollbarVisibility.AutoHideAndExpandViewport)]
        public ScrollRect.ScrollbarVisibility CurHorVisibleType
        {
            get
            {
                return _scrollRect.horizontalScrollbarVisibility;
            }
            set
            {
                _scrollRect.horizontalScrollbarVisibility = value;
            }
        }

        [InspectorLabel("当前竖向可见设置")]
        [DefaultValue(ScrollRect.ScrollbarVisibility.AutoHideAndExpandViewport)]
        public ScrollRect.ScrollbarVisibility CurVerVisibleType
        {
            get
            {
                return _scrollRect.verticalScrollbarVisibility;
            }
            set
            {
                _scrollRect.verticalScrollbarVisibility = value;
            }
        }
        #endregion

        #region 竖向横向锁定设置
        [InspectorLabel("横向滚动锁定")]
        [DefaultValue(true)]
        public bool CurHorLock
        {
            get
            {
                return _scrollRect.horizontal;
            }
            set
            {
                _scrollRect.horizontal = value;
            }
        }

        [InspectorLabel("竖向滚动锁定")]
        [DefaultValue(true)]
        public bool CurVerLock
        {
            get
            {
                return _scrollRect.vertical;
            }
            set
            {
                _scrollRect.vertical = value;
            }
        }
        #endregion
        protected override void OnAwake()
        {
            base.OnAwake();
            _scrollRect = GetComponent<ScrollRect>();
        }
    }



    [Register(typeof(IControlFactory), "UnityScrollview")]
    public class UnityScrollviewFactory: IControlFactory
    {
        /// <summary>
        /// Builds a fresh uGUI scroll-view hierarchy and then runs the same mounting path used for
        /// existing templates.
        /// </summary>
        public IControl Create()
        {
            var controlCreator = new UguiScrollViewCreator();
            var result = controlCreator.Create();
            return Mount(result);
        }

        /// <summary>
        /// Requires a template with a "Viewport" child and a "Viewport/Content" grandchild, because
        /// Transform.Find returns null for a missing path and reading gameObject from it throws.
        /// The scrollbars are optional lookups.
        /// </summary>
        public IControl Mount(GameObject controlTemplate)
        {
            if (controlTemplate == null)
            {
                throw new ArgumentNullException("controlTemplate");
            }
            //在设计中添加脚本，运行中就不会调用Awake方法了，
            //需要手动调用
            var control = controlTemplate.AddComponentAndInitialize<UnityScrollview>();

            var backgroundControl = MountImage(controlTemplate);

            var viewPortGo = controlTemplate.transform.Find("Viewport").gameObject;
            var viewPortControl = MountImage(viewPortGo);

            var contentGo = controlTemplate.transform.Find("Viewport/Content").gameObject;
            var contentControl = MountContainer(contentGo);

            var horScrollBarTrans = controlTemplate.transform.Find("Scrollbar Horizontal");
            var verScrollBarTrans = controlTemplate.transform.Find("Scrollbar Vertical");

            var horScrollBarControl = MountScrollbar(horScrollBarTrans?.gameObject);
            var verScrollBarControl = MountScrollbar(verScrollBarTrans?.gameObject);


            // These direct casts throw InvalidCastException if a keyed factory returns some other
            // control type, though a null result passes through.
            control.BackGroundImageControl = (UnityImage.UnityImage)backgroundControl;
            control.ViewPortImageControl = (UnityImage.UnityImage)viewPortControl;
            control.ContentImageControl = (UnityImage.UnityImage)contentControl;
            control.HorScrollBarControl = (UnityScrollbar.UnityScrollBar)horScrollBarControl;
            control.VerScrollBarControl = (UnityScrollbar.UnityScrollBar)verScrollBarControl;

            return control;
        }
        

        /// <summary>
        /// Each helper resolves its factory from the Autofac container by key. These keys must
        /// match the names the image and scrollbar factories register under.
        /// </summary>
        private IControl MountImage(GameObject controlTemplate)
        {
            var controlFactory = DependencyInjection.Container.ResolveKeyed<IControlFactory>("UnityImage");
            if (controlFactory == null)
            {
                throw new NotFoundComponentException("controlFactory");
            }
            return controlFactory.Mount(controlTemplate);
        }

        private IControl MountContainer(GameObject controlTemplate)
        {
            // Content usually has no Image in a stock scroll view, so one is added before the
            // image factory mounts it.
            if (controlTemplate.GetComponent<Image>() == null)
            {
                controlTemplate.AddComponent<Image>();
            }
            var controlFactory = DependencyInjection.Container.ResolveKeyed<IControlFactory>("UnityImage");
            if (controlFactory == null)
            {
                throw new NotFoundComponentException("controlFactory");
            }
            return controlFactory.Mount(controlTemplate);
        }
        private IControl MountScrollbar(GameObject controlTemplate)
        {
            var controlFactory = DependencyInjection.Container.ResolveKeyed<IControlFactory>("UnityScrollBar");
            if (controlFactory == null)
            {
                throw new NotFoundComponentException("controlFactory");
            }
            return controlFactory.Mount(controlTemplate);
        }
    }
    /// <summary>
    /// 必须要有个string型的属性
    /// 把类型传递出去，内容导入时的对应从这里进去的，这边就知道控件信息了
    /// </summary>
    [ControlCatalog(Type = ControlCatalogAttribute.CatalogType.C3DP,
            controlType = ControlCatalogAttribute.ControlType.SIMPLE)]
    [Register(typeof(IControlInfo), "UnityScrollviewInfo")]
    public class UnityScrollviewInfo : IControlInfo
    {
        public const string ControlType = "UnityScrollview";

        /// <summary>
        /// Matches the factory's registration key, which is how a control type string leads back to
        /// UnityScrollviewFactory.
        /// </summary>
        public string Type => ControlType;
        public string Thumbnail => "scrollviewcontrol";
        /// <summary>
        /// Evaluated on every access, so each read calls ResourceLoader again.
        /// </summary>
        public Texture2D ThumbnailTexture => ResourceLoader.GetThumbnail(Type);
        public string Tooltip => "滑动区控件";
        public string ControlName => ControlType;
    }

    /// <summary>
    /// 皮肤没找到，那背景图片怎么办啊，
    /// 需要注册一个皮肤，让他显示默认背景，
    /// </summary>
    [Register(typeof(SkinSuiteBase), typeof(UnityScrollview))]
    public class UnityScrollviewSkinSuite : SkinSuiteBase
    {
        /// <summary>
        /// Pushes one identifier down to the parts stored by Mount. Background also gets its asset
        /// name from ScrollviewSkinDefine, while both scrollbars get fresh suites with no
        /// identifier. Each stored part is dereferenced, so a scroll view mounted without either
        /// scrollbar fails here.
        /// </summary>
        protected override void OnApply(GameObject target)
        {
            
            //使用默认值,如果没有默认值就需要退出，让目标添加一个皮肤组件，如果不添加就不管了
            if (string.IsNullOrEmpty(DefaultIdentifier))
            {
                return;
            }

            // Assumes the target carries UnityScrollview, as Mount adds it.
            var scrollview = target.GetComponent<UnityScrollview>();
            //默认这个控件不应为空
            RegisterAsSkin(scrollview.BackGroundImageControl.gameObject, new UnityImage.UnityImageSkinSuite() { DefaultIdentifier = DefaultIdentifier ,AssetName = ScrollviewSkinDefine.Background });
            RegisterAsSkin(scrollview.ViewPortImageControl.gameObject, new UnityImage.UnityImageSkinSuite() { DefaultIdentifier = DefaultIdentifier });
            RegisterAsSkin(scrollview.ContentImageControl.gameObject, new UnityImage.UnityImageSkinSuite() { DefaultIdentifier = DefaultIdentifier });
            RegisterAsSkin(scrollview.HorScrollBarControl.gameObject, new UnityScrollbar.UnityScrollBarSkinSuite() );
            RegisterAsSkin(scrollview.VerScrollBarControl.gameObject, new UnityScrollbar.UnityScrollBarSkinSuite());
        }
        /// <summary>
        /// Non-empty by default, so OnApply registers child skins unless this is cleared.
        /// </summary>
        public override string DefaultIdentifier { get; set; } = "db9ab19e-9419-49e7-87de-eac8473db018";
        /// <summary>
        /// Supplies the Background asset name used for the root image skin.
        /// </summary>
        public ScrollviewSkinDefine ScrollviewSkinDefine { get; set; } = new ScrollviewSkinDefine();
    }
}
