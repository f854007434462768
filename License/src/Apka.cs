/*
 * Holds an application's identity as three parts: name, version and component. Name and version
 * are always supplied, and the component is a new FullModule unless one is given. Only code in
 * this assembly can swap the component afterwards, through SetModule.
 */
using Library;
using System.Security.Cryptography;

namespace License
{
      public class Apka{

      protected AppName _app;
      protected AppVer _ver;
      protected AppComponent _module;

      /// <summary>
      /// Copies the three fields from another instance, so the new object holds the same values.
      /// </summary>
      public Apka(Apka app){
            _app = app._app;
            _ver = app._ver;
            _module = app._module;
      }

      public Apka(AppName app, AppVer ver){
         _app = app;
         _ver = ver;
         _module = new FullModule();
      }
       
      public Apka(AppName app, AppVer ver, AppComponent module){
         _app = app;
         _ver = ver;
         _module = module;
      }

      public AppName GetApp(){
         return _app;
      }

      public AppVer   GetVersion(){
         return _ver;
      }
      
      public AppComponent   GetModule(){
         return _module;
      }
      
      internal void SetModule(AppComponent appComponent){
            _module = appComponent;
      }

      }
}
